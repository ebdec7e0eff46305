/*
 * Collects a name and phone for a new account and starts registration with the authorization
 * provider. Register validates the attributed fields. It then either checks the phone directly or,
 * after repeated attempts with a phone already in use, raises ShowReCaptchaEvent and continues
 * only through OnReCaptchaSucceded. CheckPhone normalizes the number and asks the provider whether
 * it is already taken. If it is, the form shows an error with Continue and Restore access options;
 * otherwise ContinueRegistration registers, stores the request id and token in Settings and opens
 * pin code verification. Editing the phone after an error, or going back, restores the initial
 * button state.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Security;
using SolnoLor.Entities.Validation;
using MvvmCross.Plugins.Location;

namespace SolnoLor.Common.ViewModels
{
    public class RegistrationViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Prefix of the number sent to the service; CheckPhone appends the ten national digits
        /// with a closing bracket after the area code.
        /// </summary>
        private const string _phonePrefix = "+7(";

        private readonly IAuthorizationVALNOZOContentProvider _authorizationVALNOZOContentProvider;

        private MvxCommand _сontinueCommand;
        private MvxCommand _registerCommand;
        private MvxCommand _restoreAccessCommand;
        private MvxCommand _showPrivacyTermsCommand;
        private MvxCommand _showUsageTermsCommand;

        [IsRequired("Фамилия", "поле обязательно для заполнения")]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        [IsRequired("Имя", "поле обязательно для заполнения")]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string MiddleName
        {
            get { return _middleName; }
            set
            {
                _middleName = value;
                RaisePropertyChanged(() => MiddleName);
            }
        }

        /// <summary>
        /// Accepts an optional plus, a leading 7 or 8, a bracketed three-digit code and a number
        /// grouped 3-2-2 with hyphens, such as +7 (912) 345-67-89. Spaces are allowed only after
        /// the leading digit and after the bracket.
        /// </summary>
        [IsRequired("Телефон", "поле обязательно для заполнения")]
        [Regex(@"^\+?(7|8)\s?\(\d{3}\)\s?\d{3}-\d{2}-\d{2}$", "неверный формат поля", "Телефон", false)]
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged(() => Phone);
                // The new value is compared with the space-stripped number last checked, so only a
                // changed number clears the in-use error and brings the register button back.
                if (ErrorText.HasValue() && _phone != _prevPhone)
                {
                    Reset();
                }
            }
        }

        /// <summary>
        /// Phone in the service's format, built by CheckPhone and reused by ContinueRegistration,
        /// including when Continue is pressed after an in-use warning.
        /// </summary>
        private string _formattedPhone;
        private string _firstName;
        private string _lastName;
        private string _middleName;
        private string _phone;
        /// <summary>
        /// Phone with spaces removed as of the last CheckPhone; this is the form saved to
        /// Settings.UserPhoneNumber.
        /// </summary>
        private string _prevPhone;
        private string _errorText;
        public string ErrorText
        {
            get { return _errorText; }
            private set
            {
                _errorText = value;
                RaisePropertyChanged(() => ErrorText);
            }
        }

        private bool _restoreAccessVisible;
        public bool RestoreAccessVisible
        {
            get { return _restoreAccessVisible; }
            private set
            {
                _restoreAccessVisible = value;
                RaisePropertyChanged(() => RestoreAccessVisible);
            }
        }

        private bool _continueVisible;
        public bool ContinueVisible
        {
            get { return _continueVisible; }
            private set
            {
                _continueVisible = value;
                RaisePropertyChanged(() => ContinueVisible);
            }
        }

        private bool _isRegButtonVisible;
        public bool IsRegButtonVisible
        {
            get { return _isRegButtonVisible; }
            set
            {
                _isRegButtonVisible = value;
                RaisePropertyChanged(() => IsRegButtonVisible);
            }
        }

        /// <summary>
        /// Raised instead of the phone check once enough in-use attempts have been counted;
        /// registration goes on only when OnReCaptchaSucceded is called.
        /// </summary>
        public EventHandler ShowReCaptchaEvent;

        public RegistrationViewModel(IAuthorizationVALNOZOContentProvider authenticationContentProvider)
        {
            _authorizationVALNOZOContentProvider = authenticationContentProvider;
            CanGoBack = true;
            CanSkip = false;
        }

        public override string PageTitle
        {
            get
            {
                return StringResources.Register;
            }
        }

        public ICommand ContinueCommand
        {
            get { return _сontinueCommand ?? (_сontinueCommand = new MvxCommand(DoContinueCommand)); }
        }

        public ICommand RegisterCommand
        {
            get { return _registerCommand ?? (_registerCommand = new MvxCommand(DoRegisterCommand)); }
        }

        public ICommand RestoreAccessCommand
        {
            get { return _restoreAccessCommand ?? (_restoreAccessCommand = new MvxCommand(DoRestoreAccessCommand)); }
        }

        public ICommand ShowUsageTermsCommand
        {
            get { return _showUsageTermsCommand ?? (_showUsageTermsCommand = new MvxCommand(DoShowUsageTermsCommand)); }
        }

        public ICommand ShowPrivacyTermsCommand
        {
            get { return _showPrivacyTermsCommand ?? (_showPrivacyTermsCommand = new MvxCommand(DoShowPrivacyTermsCommand)); }
        }

        private void DoShowUsageTermsCommand()
        {
            ShowViewModel<HtmlDisplayViewModel>(new { text = StringResources.RegistrationUsageTerms, header = "Условия использования" });
        }

        private void DoShowPrivacyTermsCommand()
        {
            ShowViewModel<HtmlDisplayViewModel>(new { text = StringResources.PrivatePolicyBody, header = StringResources.ConfidentialityPolitic });
        }

        private void DoRegisterCommand()
        {
            if (CheckHostReachability(DoRegisterCommand) && Validate())
            {
                // The counter grows on each in-use response, whether it comes from CheckPhone or
                // from OnError. Counts 0 to 3 go straight to the phone check, so after four in-use
                // responses every further attempt needs reCAPTCHA.
                if (Settings.RegistrationOnUsedPhoneAttemptCount < 4)
                    CheckPhone();
                else
                    ShowReCaptchaEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        public void OnReCaptchaSucceded()
        {
            CheckPhone();
        }

        public void OnReCaptchaFailed()
        {
            var alertConfig = new AlertConfig();
            alertConfig.Title = "Неудача";
            alertConfig.Message = "Вам неудалось пройти защиту от интернет-ботов";
            alertConfig.OkText = StringResources.Close;
            // Closing the alert runs DoGoBackCommand, which resets the form before leaving the
            // page.
            alertConfig.OnAction = DoGoBackCommand;
            UserDialogs.Instance.Alert(alertConfig);
        }

        private async void CheckPhone()
        {
            _prevPhone = Phone.Replace(" ", "");

            // The first digit is dropped because in the accepted format it is the country digit 7
            // or 8. Example: "+7 (912) 345-67-89" becomes "+7(912)345-67-89", which gives the
            // digits "9123456789" and the _formattedPhone value "+7(912)3456789".
            var digits = new string(_prevPhone.ToCharArray().Where(char.IsDigit).Skip(1).ToArray());
            if (digits.Length != 10)
            {
                OnWarning(StringResources.InputDataError);
                return;
            }
            _formattedPhone = _phonePrefix + digits.Insert(3, ")");
            // Stored authorization data is cleared before the check, even if the number then turns
            // out to be taken.
            Settings.ClearAuthorizationData();
            ShowIndicator(StringResources.Loading);
            var checkResponse = await _authorizationVALNOZOContentProvider.CheckConfirmMobileRequest(_formattedPhone);
            if (CheckServiceResponse(checkResponse))
            {
                // A true result means the number is already registered. The register button is
                // swapped for Continue and Restore access, and the number is still saved to
                // Settings.
                if (checkResponse.Data.Result)
                {
                    Settings.RegistrationOnUsedPhoneAttemptCount++;
                    ErrorText = StringResources.ThePhoneIsAlreadyInUse;
                    IsRegButtonVisible = false;
                    ContinueVisible = true;
                    RestoreAccessVisible = true;
                    Settings.UserPhoneNumber = _prevPhone;
                    HideIndicator();
                }
                else
                {
                    // The loading indicator stays up here; ContinueRegistration shows it again and
                    // hides it after the registration call.
                    ContinueRegistration();
                }
            }
        }

        private async void ContinueRegistration()
        {
            ShowIndicator(StringResources.Loading);
            var response = await _authorizationVALNOZOContentProvider.Registration(
                FirstName, MiddleName, LastName, _formattedPhone, null, Settings.EntToken);
            HideIndicator();
            if (CheckServiceResponse (response)) 
            {
                ReportMetricaEvent(MetrikaEvents.RegEnter);
                ReportMetricaEvent(MetrikaEvents.SendSmsFromRegistrationScreen);

                // The phone, request id and token are stored in Settings, while the verification
                // page itself is passed only the phone and the registration purpose.
                Settings.UserPhoneNumber = _prevPhone;
                Settings.RegistrationRequestId = response.Data.RequestId;
                Settings.RegistrationToken = response.Data.RegistrationToken;

                ShowViewModel<Profile.VerificationContactInfoViewModel>(new
                {
                    verificationValue = Settings.UserPhoneNumber,
                    pincodePurpose = (int)PincodePurpose.Registration
                });
            }
        }

        protected override void OnError(Error error, Action onError = null)
        {
            HideIndicator();
            // This code is handled like a true result from the phone check: the error is shown and
            // the attempt counter raised. Unlike that path, Continue stays hidden.
            if (error.Code == "VALNOZO-039812")
            {
                ErrorText = StringResources.ThePhoneIsAlreadyInUse;
                Settings.RegistrationOnUsedPhoneAttemptCount++;
                IsRegButtonVisible = false;
                RestoreAccessVisible = true;
                return;
            }
            // Other VALNOZO errors are shown inline on the form; any remaining error goes to the base
            // handling.
            if (error.Code.Contains("VALNOZO"))
            {
                ErrorText = error.Message;
            }
            else
            {
                base.OnError(error, onError);
            }
        }

        protected override void DoGoBackCommand()
        {
            // Reset runs first so the in-use error and the extra buttons are cleared before the
            // page is left.
            Reset();
            base.DoGoBackCommand();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            IsRegButtonVisible = true;
        }

        public override void ViewUnloaded()
        {
            base.ViewUnloaded();
            Settings.PincodeSendTime = null;
        }

        private void DoRestoreAccessCommand()
        {
            if (CheckHostReachability(DoRestoreAccessCommand))
            {
                ShowViewModel<WebAuthViewModel>(new
                {
                    phone = true
                });
            }
        }

        private void DoContinueCommand()
        {
            // Continues with _formattedPhone from the last phone check, without repeating the
            // in-use check that flagged it.
            ContinueRegistration();
        }

        /// <summary>
        /// Restores the initial state: the register button is shown, the error cleared, and
        /// Continue and Restore access are hidden.
        /// </summary>
        private void Reset()
        {
            IsRegButtonVisible = true;
            ErrorText = String.Empty;
            ContinueVisible = false;
            RestoreAccessVisible = false;
        }
    }
}
