/*
 * Shows the registration form with first name, last name and mobile phone fields bound to
 * RegistrationViewModel, and runs the reCAPTCHA check when the view model asks for it.
 * OnCreateView subscribes to ShowReCaptchaEvent and OnDestroyView unsubscribes, so the check is
 * handled only while the view exists. The check gets a token from the SafetyNet client and has the
 * server verify it. It then reports success or failure back to the view model.
 */
using System;
using Android.Gms.SafetyNet;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using static SolnoLor.Common.MetrikaEvents;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Security;

namespace SolnoLor.Business.Droid.Views.Authorization
{
    [MvxFragment(typeof (UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (RegistrationViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.authorization.RegistrationView")]
    public class RegistrationView : BusyCapableMvxFragment<RegistrationViewModel>
    {
        [BindView(Resource.Id.et_first_name)]
        protected EditText FirstName { get; set; }
        [BindView(Resource.Id.et_last_name)]
        protected EditText LastName { get; set; }
        [BindView(Resource.Id.et_mobile_phone)]
        protected EditText MobilePhone { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.view_registration_form, null);
            // Bind fills the three BindView properties from this inflated view.
            // SetHideKeyboardOnLostFocus below reads them, so it must run after this call.
            Cheeseknife.Bind(this, view);

            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            SetHideKeyboardOnLostFocus();
            
            ViewModel.ShowReCaptchaEvent += OnShowReCaptcha;

            return view;
        }

        public override void OnDestroyView()
        {
            ViewModel.ShowReCaptchaEvent -= OnShowReCaptcha;
            base.OnDestroyView();
        }
        
        /// <summary>
        /// Both casts are null-conditional, so the up indicator is simply not set when there is no
        /// AppCompat parent or support action bar.
        /// </summary>
        public override void SetupToolbar()
        {
            base.SetupToolbar();
            (ParentActivity as AppCompatActivity)?.SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.ic_action_name);
        }

        /// <summary>
        /// Makes this fragment the focus-change listener of all three fields. The fragment can
        /// serve as that listener only through its inherited type.
        /// </summary>
        private void SetHideKeyboardOnLostFocus()
        {
            FirstName.OnFocusChangeListener = this;
            LastName.OnFocusChangeListener = this;
            MobilePhone.OnFocusChangeListener = this;
        }

        /// <summary>
        /// Every failure throws into the single catch: an empty token, a null verification
        /// response, or Data.IsSuccess being false or missing. Each of these paths therefore ends
        /// in OnReCaptchaFailed, and only a fully verified token reaches OnReCaptchaSucceded.
        /// </summary>
        private async void OnShowReCaptcha(object sender, EventArgs eventArgs)
        {
            try
            {
                var response = await SafetyNetClass.GetClient(Context).VerifyWithRecaptchaAsync("YOUR_RECAPTCHA_SITE_KEY");
                
                if (string.IsNullOrEmpty(response?.TokenResult))
                    throw new Exception("reCaptcha failed");

                var googleReCaptchaVerifyingResponse = await Mvx.Resolve<IAuthorizationVALNOZOContentProvider>().VerifyGoogleReCaptchaUserRequest(response.TokenResult);

                // A missing Data or IsSuccess counts as failure through "?? false".
                if (googleReCaptchaVerifyingResponse == null || !(googleReCaptchaVerifyingResponse.Data?.IsSuccess ?? false))
                    throw new Exception("reCaptcha failed");
                                    
                ViewModel.OnReCaptchaSucceded();
            }
            catch (Exception ex)
            {
                Mvx.Trace($"reCaptcha exception: {ex.StackTrace}");
                ViewModel.OnReCaptchaFailed();
            }
        }
    }
}
