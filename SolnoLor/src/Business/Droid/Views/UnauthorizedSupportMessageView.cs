/*
 * Support-message form for users who are not signed in, bound to its view model through MvvmCross,
 * with the subject label bound by CheeseBind. Editing any of the four input fields marks the form
 * savable and rebuilds the options menu. The menu's Send button is enabled only while the form is
 * savable and the view model reports all required fields filled. Tapping Send runs the send
 * command, clears the savable flag and hides the keyboard. Subject changes from the view model are
 * partly recolored on the label.
 */
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Support;
using MvvmCross.Binding.Droid.BindingContext;
using Android.OS;
using Android.Widget;
using Android.Text;
using Android.App;
using Android.Content;
using SolnoLor.Business.Droid.Extensions;
using Android.Text.Style;
using System.ComponentModel;
using Android.Graphics;
using Android.Support.V4.Content;
using SolnoLor.Common;

namespace SolnoLor.Business.Droid.Views
{
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(UnauthorizedSupportMessageViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class UnauthorizedSupportMessageView : BusyCapableMvxFragment<UnauthorizedSupportMessageViewModel>, View.IOnClickListener, ITextWatcher
	{
		private Button _sendButton;

		[CheeseBind.BindView(Resource.Id.supportSubjectText)]
		protected TextView SubjectText;
		private EditText unathorizedMessageText;
		private EditText unathorizedMessageFio;
		private EditText unathorizedMessageEmail;
		private MaskedEditText unathorizedMessagePhone;

		/// <summary>
		/// Stays false until the menu is first created; before that, SetCanSave ignores text
		/// changes.
		/// </summary>
		private bool _dataInitialized = false;
		private bool _canSave = false;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.support_unauthorized_message_item, null);
			view.FindViewById<LinearLayout>(Resource.Id.supportBarMessageTitleTextLayout).Visibility = ViewStates.Gone;
			view.FindViewById<LinearLayout>(Resource.Id.unauthorizedChatMessageTextInputLayout).Visibility = ViewStates.Visible;
			_sendButton = view.FindViewById<Button>(Resource.Id.sendMessageButton);
			// The in-layout send button starts hidden; sending goes through the action-bar button
			// built in OnCreateOptionsMenu.
			Utils.SetBooleanVisibility(_sendButton, false);

			this.InitListeners(view);
			this.Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
			this.HasOptionsMenu = true;

			// Subscribed every time the view is created.
			this.ViewModel.PropertyChanged += this.ViewModelOnPropertyChanged;
			CheeseBind.Cheeseknife.Bind(this, view);

			return view;
		}

		private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				case "Subject":
					var sBuilder = new SpannableString(this.ViewModel.Subject);
					// Colors the characters from index 16 to the end of the subject with
					// dirty_white; the earlier characters keep the default color.
					sBuilder.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(ParentActivity, Resource.Color.dirty_white))), 16, this.ViewModel.Subject.Length, SpanTypes.ExclusiveExclusive);
					this.SubjectText.TextFormatted = sBuilder;
					break;
			}

		}
		private void InvalidateSendButton()
		{
			if(this.ViewModel != null)
				this._sendButton.Enabled = this.ViewModel.IsRequiredFieldsNotEmpty;
		}

		private void InitListeners(View view)
		{
			this.unathorizedMessageText = view.FindViewById<EditText>(Resource.Id.unauthorizedChatMessageTextInput);
			unathorizedMessageText.OnFocusChangeListener = this;
			unathorizedMessageText.AddTextChangedListener(this);

			this.unathorizedMessageFio = view.FindViewById<EditText>(Resource.Id.unauthorizedMessageFio);
			unathorizedMessageFio.OnFocusChangeListener = this;
			unathorizedMessageFio.AddTextChangedListener(this);

			this.unathorizedMessageEmail = view.FindViewById<EditText>(Resource.Id.unauthorizedMessageEmail);
			unathorizedMessageEmail.OnFocusChangeListener = this;
			unathorizedMessageEmail.AddTextChangedListener(this);
			this.unathorizedMessagePhone = view.FindViewById<MaskedEditText>(Resource.Id.unauthorizedMessagePhone);
			unathorizedMessagePhone.OnFocusChangeListener = this;
			unathorizedMessagePhone.AddTextChangedListener(this);
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			// Marks that the menu exists, which lets later SetCanSave calls take effect.
			if(!_dataInitialized)
				_dataInitialized = true;

			var item = menu.Add(StringResources.Send);
			item.SetActionView(Resource.Layout.actionbar_button);
			item.SetShowAsAction(ShowAsAction.Always);
			var button = item.ActionView.FindViewById<TextView>(Resource.Id.btnActionBarButtonText);
			// Both conditions must hold; for example, filled fields with no edit since the last
			// send still leave the button disabled.
			button.Enabled = _canSave && ViewModel.IsRequiredFieldsNotEmpty;
			button.SetText(Resource.String.send);
			// The listener is attached once per button view.
			if(!button.HasOnClickListeners)
				button.SetOnClickListener(this);
		}

		private void SetCanSave(bool value = true)
		{
			if(_dataInitialized)
			{
				_canSave = value;
				// Invalidating makes the system call OnCreateOptionsMenu again, which re-evaluates
				// the button's enabled state.
				this.ParentActivity.InvalidateOptionsMenu();
			}
		}

		public void OnClick(View view)
		{
			if(view.Id == Resource.Id.btnActionBarButtonText)
			{
				this.ViewModel.SendCommand.Execute(null);
				// After sending, the button stays disabled until the next text edit.
				this.SetCanSave(false);
				this.HideKeyboard();
			}
		}

		public void AfterTextChanged(IEditable s)
		{
		}

		public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
		{
		}

		public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
		{
			// Any change in any of the four watched fields marks the form savable.
			this.SetCanSave();
		}
	}
}
