/*
 * A registration fragment in the unauthorized host collects first name, last name and mobile
 * phone, and runs a reCAPTCHA check when its view model asks for one. The view model raises
 * ShowReCaptchaEvent; the handler gets a token from SafetyNet, has the backend verify it, and
 * reports back through OnReCaptchaSucceded or OnReCaptchaFailed. The subscription lasts from
 * OnCreateView to OnDestroyView, so a cached fragment that recreates its view does not end up with
 * two handlers.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Android.App;
using Android.Content;
using Android.Runtime;
using MvvmCross.Droid.Support.V4;

using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common;
using Android.Support.V7.Widget;
using SolnoLor.Common.Helpers;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Content.PM;
using MvvmCross.Platform;
using Android.Gms.SafetyNet;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Security;
using HtmlSpannerBindingLib;

namespace SolnoLor.Client.Droid.Views.Authorization
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, addToBackStack: true, isCacheableFragment: true, ViewModelType = typeof(RegistrationViewModel))]
    [Register("solnolor.client.droid.views.authorization.RegistrationView")]
    public class RegistrationView : BusyCapableMvxFragment<RegistrationViewModel>
    {
        private const string ReCaptchaSiteKey = "YOUR_RECAPTCHA_SITE_KEY";

        [BindView(Resource.Id.firstNameEdit)]
        protected EditText FirstName { get; set; }

        [BindView(Resource.Id.lastNameEdit)]
        protected EditText LastName { get; set; }

        [BindView(Resource.Id.mobilePhoneEdit)]
        protected EditText MobilePhone { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.reg_fragment, null);
            // Cheeseknife fills the BindView properties from the inflated view; it must run before
            // SetHideKeyboardOnLostFocus, which reads them.
            Cheeseknife.Bind(this, view);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

            SetHideKeyboardOnLostFocus();
            // Subscribed in OnCreateView and detached in OnDestroyView.
            ViewModel.ShowReCaptchaEvent += OnShowReCaptcha;

            return view;
        }

        public override void OnDestroyView()
        {
            ViewModel.ShowReCaptchaEvent -= OnShowReCaptcha;
            base.OnDestroyView();
        }

        private void SetHideKeyboardOnLostFocus()
        {
            FirstName.OnFocusChangeListener = this;
            LastName.OnFocusChangeListener = this;
            MobilePhone.OnFocusChangeListener = this;
        }

        /// <summary>
        /// Declared async void because it is an event handler; every exception thrown in the try is
        /// caught here, so none escapes to the event's raiser.
        /// </summary>
        private async void OnShowReCaptcha(object sender, EventArgs eventArgs)
        {
            try
            {
                var response = await SafetyNetClass.GetClient(Context).VerifyWithRecaptchaAsync(ReCaptchaSiteKey);
                // A missing or empty token is turned into an exception, so it takes the same
                // failure path as a SafetyNet error.
                if (string.IsNullOrEmpty(response?.TokenResult)) throw new Exception("reCaptcha failed");

                var siteVerify = await Mvx.Resolve<IAuthorizationVALNOZOContentProvider>().VerifyGoogleReCaptchaUserRequest(response.TokenResult);
                // Comparing with true treats a null response, null Data or null IsSuccess as a
                // failed verification.
                if (siteVerify?.Data?.IsSuccess != true) throw new Exception("reCaptcha failed");

                ViewModel.OnReCaptchaSucceded();
            }
            catch (Exception e)
            {
                Mvx.Trace("reCaptcha exception: {0}", e.StackTrace);
                ViewModel.OnReCaptchaFailed();
            }
        }
    }
}
