/*
 * Dialog fragment bound to a view model that shows a pincode prompt. It has an underlined resend
 * link and two buttons: the left runs CloseCommand, the right ContinueCommand, and both then hide
 * the dialog. While open, it follows connectivity changes from AppCondition to enable or dim the
 * resend area. That subscription is removed in HideDialog or OnDestroyView, whichever comes first.
 * OnStart lets the view model know each time the fragment starts.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using static Android.Support.V4.App.FragmentManager;

namespace SolnoLor.Client.Droid.Dialogs
{
	public class PincodePopupDialogFragment : BusyCapableMvxDialogFragment
	{
		private AlertDialog _alertDialog;
		private TextView textViewHide;
		private View _view;
		private LinearLayout _linearLayout;

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// The binding context must exist before BindingInflate so the inflated views bind to
			// this fragment's ViewModel.
			EnsureBindingContextSet(savedInstanceState);
			_view = this.BindingInflate(Resource.Layout.popup_window_pincode_resend, null);
			textViewHide = _view.FindViewById<TextView>(Resource.Id.ButtonSendAgainPincode);
			_linearLayout = _view.FindViewById<LinearLayout>(Resource.Id.LinearLayoutPincode);

			if (ViewModel is BusyCapableViewModel)
			{
				// The resend label comes from the view model's string resources under
				// "ResendPincode" and is underlined along its whole length.
				SpannableString content = new SpannableString(((BusyCapableViewModel)ViewModel).StringResourcesProvider["ResendPincode"]);
				content.SetSpan(new UnderlineSpan(), 0, content.Length(), 0);
				textViewHide.TextFormatted = content;
				// This reflects connectivity only at creation; later changes arrive through
				// HandleNetworkState.
				textViewHide.Enabled = AppCondition.IsConnected;
			}

			var alertDialogBuilder = new AlertDialog.Builder(Activity);
			alertDialogBuilder.SetView(_view);

			_alertDialog = alertDialogBuilder.Create();

			var leftButton = _view.FindViewById<Button>(Resource.Id.popupLeftButton);
			var rightButton = _view.FindViewById<Button>(Resource.Id.popupRightButton);

			leftButton.Click += (sender, e) =>
			{
				// Each command runs before the dialog is dismissed.
				PincodeFormViewModel.CloseCommand.Execute(null);
				HideDialog();
			};
			rightButton.Click += (sender, e) =>
			{
				PincodeFormViewModel.ContinueCommand.Execute(null);
				HideDialog();
			};

			// The subscription lives until HideDialog or until the dialog view is destroyed.
			AppCondition.Instance.ConnectionStateChanged += HandleNetworkState;
			return _alertDialog;
		}

		public override void OnDestroyView()
		{
			// Pairs with the subscription in OnCreateDialog, covering a close that does not go
			// through HideDialog.
			AppCondition.Instance.ConnectionStateChanged -= HandleNetworkState;
			base.OnDestroyView();
		}

		private PincodeFormViewModel PincodeFormViewModel => ViewModel as PincodeFormViewModel;

		public override void OnStart()
		{
			if (ViewModel is PincodeFormViewModel viewModel)
			{
				// Activated runs on every start, including returns from the background, not just
				// the first display.
				viewModel.Activated();
			}
			base.OnStart();
		}

		private void HandleNetworkState(object sender, Android.Net.NetworkInfo.DetailedState e)
		{
			// The event argument is ignored; the state is read again from
			// AppCondition.IsConnected. When offline, the link and container are disabled and the
			// container is dimmed to 40% opacity.
			if (AppCondition.IsConnected)
			{
				textViewHide.Enabled = true;
				_linearLayout.Enabled = true;
				_linearLayout.Clickable = true;
				_linearLayout.Alpha = 1;
			}
			else
			{
				textViewHide.Enabled = false;
				_linearLayout.Enabled = false;
				_linearLayout.Clickable = false;
				_linearLayout.Alpha = 0.4f;
			}
		}

		public void HideDialog()
		{
			// _alertDialog is set only in OnCreateDialog, so calling this before the dialog exists
			// does nothing.
			if (_alertDialog != null)
			{
				AppCondition.Instance.ConnectionStateChanged -= HandleNetworkState;
				// The fragment is dismissed, which closes the dialog and detaches the fragment.
				Dismiss();
			}
		}
	}
}
