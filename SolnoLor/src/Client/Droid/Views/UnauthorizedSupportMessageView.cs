/*
 * Support message form for users who are not signed in, hosted in UnauthorizedHostViewModel's
 * content_frame. It shows the message container and hides the inline send button; sending goes
 * through an action-bar item instead. That item is enabled only when _canSave is set and the view
 * model reports the required fields are filled. Any text change in the four input fields sets
 * _canSave, a send clears it, and each change rebuilds the menu. A Subject change is shown with
 * its tail drawn in the main blue colour.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Support;

namespace SolnoLor.Client.Droid.Views
{
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(UnauthorizedSupportMessageViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.UnauthorizedSupportMessageView")]
    public class UnauthorizedSupportMessageView : BusyCapableMvxFragment<UnauthorizedSupportMessageViewModel>, View.IOnClickListener,
		ITextWatcher
	{
		Button _sendButton;
		[BindView(Resource.Id.chosedLabel)]
		protected TextView SubjectText;
		EditText unathorizedMessageText;
        EditText unathorizedMessageFio;
        EditText unathorizedMessageEmail;
        MaskedEditText unathorizedMessagePhone;

		/// <summary>
		/// _dataInitialized turns true on the first OnCreateOptionsMenu. Until then SetCanSave
		/// ignores calls, so text set while the form is being filled in cannot enable sending
		/// before the menu exists.
		/// </summary>
		bool _dataInitialized;
		bool _canSave;

        /// <summary>
        /// Cheeseknife.Bind runs on the final bound view, so SubjectText comes from the layout
        /// actually returned. AdjustPan makes the keyboard pan the window instead of resizing it.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.support_message_unauthorized_view, null);

            view.FindViewById<LinearLayout>(Resource.Id.unathorized_message_layout).Visibility = ViewStates.Gone;
            view.FindViewById<LinearLayout>(Resource.Id.unathorized_message_containter).Visibility = ViewStates.Visible;

            _sendButton = view.FindViewById<Button>(Resource.Id.send_button);
            Utils.SetBooleanVisibility(_sendButton, false);

            InitListeners(view);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            HasOptionsMenu = true;

			ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

			Cheeseknife.Bind(this, view);

            return view;
        }

		/// <summary>
		/// SetSpan colours from character 16 to the end, so the subject must be at least 16
		/// characters long or SetSpan throws.
		/// </summary>
		void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(UnauthorizedSupportMessageViewModel.Subject):
					SpannableString spannable = new SpannableString(ViewModel.Subject);
                    spannable.SetSpan(new ForegroundColorSpan(new Android.Graphics.Color(ContextCompat.GetColor(ParentActivity, Resource.Color.main_controls_blue))), 16, this.ViewModel.Subject.Length, SpanTypes.ExclusiveExclusive);
                    SubjectText.TextFormatted = spannable;
					break;

				default:
					break;
			}
		}

		void InvalidateSendButton()
		{
			if (ViewModel != null)
			{
				_sendButton.Enabled = ViewModel.IsRequiredFieldsNotEmpty;
			}
		}

        /// <summary>
        /// All four fields, including the masked phone field, report focus and text changes to this
        /// fragment.
        /// </summary>
        void InitListeners(View view)
        {
            unathorizedMessageText = view.FindViewById<EditText>(Resource.Id.UnathorizedMessageText);
            unathorizedMessageText.OnFocusChangeListener = this;
            unathorizedMessageText.AddTextChangedListener(this);

            unathorizedMessageFio = view.FindViewById<EditText>(Resource.Id.unathorized_message_fio);
            unathorizedMessageFio.OnFocusChangeListener = this;
            unathorizedMessageFio.AddTextChangedListener(this);

            unathorizedMessageEmail = view.FindViewById<EditText>(Resource.Id.unathorized_message_email);
            unathorizedMessageEmail.OnFocusChangeListener = this;
            unathorizedMessageEmail.AddTextChangedListener(this);

            unathorizedMessagePhone = view.FindViewById<MaskedEditText>(Resource.Id.unathorized_message_phone);
            unathorizedMessagePhone.OnFocusChangeListener = this;
            unathorizedMessagePhone.AddTextChangedListener(this);
        }

        /// <summary>
        /// This runs again on every InvalidateOptionsMenu and recomputes whether Send is enabled
        /// from _canSave and the required-field check.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            if (!_dataInitialized)
            {
                _dataInitialized = true;
            }

            var send = menu.Add(StringResources.Send);
            send.SetActionView(Resource.Layout.send_button_layout);
            send.SetShowAsAction(ShowAsAction.Always);
            var tv = send.ActionView.FindViewById<TextView>(Resource.Id.button);
            tv.Enabled = _canSave && ViewModel.IsRequiredFieldsNotEmpty;
            tv.SetText(Resource.String.Send);

            if (!tv.HasOnClickListeners)
                tv.SetOnClickListener(this);
        }

        /// <summary>
        /// A call with no argument enables saving. InvalidateOptionsMenu makes the action bar call
        /// OnCreateOptionsMenu again, which applies the new value.
        /// </summary>
        private void SetCanSave(bool value = true)
        {
            if (_dataInitialized)
            {
                _canSave = value;
                ParentActivity.InvalidateOptionsMenu();
            }
        }

        /// <summary>
        /// Only the action-bar button's id triggers sending. Saving stays disabled after a send
        /// until some field's text changes again.
        /// </summary>
        public void OnClick(View view)
        {
            if (view.Id == Resource.Id.button)
            {
                ViewModel.SendCommand.Execute(null);
                SetCanSave(false);
				HideKeyboard();
			}
        }

		public void AfterTextChanged(IEditable s)
        {
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        /// <summary>
        /// Every keystroke in any field enables saving. Send is still enabled only while
        /// IsRequiredFieldsNotEmpty holds when the menu is rebuilt.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            SetCanSave();
        }
    }
}
