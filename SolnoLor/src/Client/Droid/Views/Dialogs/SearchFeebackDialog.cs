/*
 * Asks the user for a feedback message in a cancelable dialog that opens with the keyboard shown,
 * and passes the entered text to the OnSubmit callback before dismissing. A text watcher keeps the
 * submit button disabled while the message is empty, and the cancel button runs OnCancel before
 * cancelling the dialog.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Cheeseknife = CheeseBind.Cheeseknife;
using BindView = CheeseBind.BindView;
using System;
using SolnoLor.Common.Extensions;

namespace SolnoLor.Client.Droid.Views.Dialogs
{
	public class SearchFeebackDialog : Android.Support.V4.App.DialogFragment
	{
		[BindView(Resource.Id.FeedbackMessage)] private TextView _message { get; set; }
		[BindView(Resource.Id.CancelButton)] private Button _cancelButton { get; set; }
		[BindView(Resource.Id.SubmitButton)] protected Button _submitButton { get; set; }

		public Action<string> OnSubmit { get; set; }
		public Action OnCancel { get; set; }

		public override Dialog OnCreateDialog(Bundle savedState)
		{
			var view = Activity.LayoutInflater.Inflate(Resource.Layout.feedback_dialog, null);
			Cheeseknife.Bind(this, view);


			_message.AddTextChangedListener(new SimpleTextWatcher(this));

			// Starts disabled; SimpleTextWatcher enables it once the field has text.
			_submitButton.Enabled = false;

			_cancelButton.Click += (sender, e) =>
			{
				OnCancel?.Invoke();
				Dialog.Cancel();
			};

			_submitButton.Click += (sender, e) =>
			{
				OnSubmit?.Invoke(_message.Text);
				Dismiss();
			};

			var dlalog = new Dialog(Activity);

			dlalog.SetCancelable(true);
			dlalog.SetContentView(view);
			dlalog.Window.SetSoftInputMode(SoftInput.StateVisible);

			return dlalog;
		}

		public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
		{
			// Adds the dialog only when the manager's fragment list does not already hold it; a
			// null manager or list makes the comparison null rather than false, so nothing is
			// added.
			if(manager?.Fragments?.Contains(this) == false)
			{
				var ft = manager.BeginTransaction();
				ft.Add(this, tag);
				ft.CommitAllowingStateLoss();	
			}			
		}

		public class SimpleTextWatcher : Java.Lang.Object, ITextWatcher
		{
			SearchFeebackDialog _parent;

			public SimpleTextWatcher(SearchFeebackDialog parent)
			{
				_parent = parent;
			}

			public void AfterTextChanged(IEditable s)
			{
			}

			public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
			{
			}

			public void OnTextChanged(ICharSequence s, int start, int before, int count)
			{
				// Runs on every edit, so clearing the field disables submit again.
				_parent._submitButton.Enabled = s.IsNotNullOrEmpty();
			}
		}
	}
}
