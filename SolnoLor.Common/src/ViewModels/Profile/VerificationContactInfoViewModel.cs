/*
 * This view model confirms a phone number or an email address with a one-time code. It requests or
 * resends the code, runs a 300-second window in which an entered code can be submitted, and sends
 * the code either to registration authorization or to profile mobile-contact approval, depending
 * on the purpose given to Init. Window state lives in Settings (PincodeSendTime, IsTimerStarted),
 * and StartTimer(true) opens the window while StartTimer(false) closes it. A Timer calls
 * CountdownTick, which sets IsValidatedSms true on its first call and false when the count reaches
 * zero. That flag chooses the prompt, the button text and whether Proceed requests a code or
 * submits one.
 */
using System;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Security;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Common.Hints;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Acr.UserDialogs;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.Extensions;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Common.CustomPlugins;
using System.Collections.Generic;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class VerificationContactInfoViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Resolved once in the constructor and used both to resend the registration code and to
        /// authorize with the entered code.
        /// </summary>
        readonly IAuthorizationVALNOZOContentProvider _authorizationVALNOZOContentProvider;

        /// <summary>
        /// Set only by Init. It picks the branch in DoProceedCommand, RequestVerificationCode,
        /// OnPincodeProceed and ViewLoaded, while the texts and the title follow Settings.IsEmail
        /// instead.
        /// </summary>
        PincodePurpose _pincodePurpose;

        public VerificationContactInfoViewModel()
        {
            _authorizationVALNOZOContentProvider = Mvx.Resolve<IAuthorizationVALNOZOContentProvider>();
        }

        /// <summary>
        /// The integer pincodePurpose is cast to PincodePurpose. Values go straight into the fields
        /// without raising change notifications, so bindings see them on their first read.
        /// </summary>
        public void Init(string verificationValue, string primaryValue, int pincodePurpose)
        {
            _verificationValue = verificationValue;
            _primaryValue = primaryValue;
            _pincodePurpose = (PincodePurpose)pincodePurpose;
        }

        public override string PageTitle
        {
            get
            {
                return Settings.IsEmail ? "Подтвердите эл. почту" : "Подтвердите телефон";
            }
        }

        public bool IsEmail
        {
            get
            {
                return Settings.IsEmail;
            }
        }

        string _verificationValue;

        public string VerificationValue
        {
            get
            {
                return _verificationValue;
            }
            set
            {
                _verificationValue = value;
                RaisePropertyChanged(() => VerificationValue);
            }
        }

        string _primaryValue;

        public string PrimaryValue
        {
            get
            {
                return _primaryValue;
            }
            set
            {
                _primaryValue = value;
                RaisePropertyChanged(() => PrimaryValue);
            }
        }


        string _smsCode;
        public string SmsCode 
        {
            get
            {
                return _smsCode;
            }
            set
            {
                _smsCode = value;
                RaisePropertyChanged(() => SmsCode);
                RaisePropertyChanged(() => IsProceedButtonVisible);
            }
        }

        /// <summary>
        /// The button shows in phone mode while no window is open, because it then requests a code.
        /// Otherwise it shows only for a code of 4 to 8 characters: "123" hides it and "1234" shows
        /// it.
        /// </summary>
        public bool IsProceedButtonVisible
        {
            get
            {
                return (!Settings.IsEmail && !IsValidatedSms) || (SmsCode.Length >= 4 && SmsCode.Length <= 8);
            }
        }


        /// <summary>
        /// This is both the length of the submit window in seconds and the starting value of
        /// PincodeCountdown.
        /// </summary>
        const int SecondsBeforeCanResendPin = 300;

        int _pincodeCountdown;

        /// <summary>
        /// Email mode always shows the sent-link text. Phone mode shows the expired-code text
        /// outside the window and the code-sent text inside it, with VerificationValue formatted
        /// in.
        /// </summary>
        public string SendCode
        {
            get
            {
                if (Settings.IsEmail)
                {
                    return string.Format(StringResources.SendMirror_VerificationContactInfoView, VerificationValue);
                }
                else
                {
                    if (!IsValidatedSms)
                        return string.Format(StringResources.CodeIsExpired_VerificationContactInfoView, VerificationValue);
                    else
                        return string.Format(StringResources.SendCodeOn_VerificationContactInfoView, VerificationValue);
                }
            }
        }

        public string SendCodeAdditionalText => String.Format(StringResources.EmailAdditionalText, PrimaryValue);

        bool _isValidatedSms;

        public bool IsValidatedSms
        {
            get
            {
                return _isValidatedSms;
            }
            set
            {
                // SendCode, ProceedText and IsProceedButtonVisible are all computed from this
                // flag, so each is re-raised when it changes.
                _isValidatedSms = value;
                RaisePropertyChanged(() => IsValidatedSms);
                RaisePropertyChanged(() => SendCode);
                RaisePropertyChanged(() => ProceedText);
                RaisePropertyChanged(() => IsProceedButtonVisible);
                RaisePropertyChanged(() => SmsCode);
            }
        }

        bool _isCorrectCode;

        public bool IsCorrectCode
        {
            get
            {
                return _isCorrectCode;
            }
            set
            {
                // Set false when the server rejects a submitted code. ViewLoaded and the end of
                // the countdown set it back to true.
                _isCorrectCode = value;
                RaisePropertyChanged(() => IsCorrectCode);
            }
        }

        bool _isHasError;

        public bool IsHasError
        {
            get
            {
                return _isHasError;
            }
            set
            {
                // Set true when a resend reports an error or throws, and false after a successful
                // registration resend.
                _isHasError = value;
                RaisePropertyChanged(() => IsHasError);
            }
        }

        bool _isCountdownPincodeResent;

        public string CountdownMessage
        {
            get
            {
                return string.Format(StringResources.PortalMessageOnEmail_VerificationContactInfoView, PincodeCountdown);
            }
        }

        public int PincodeCountdown
        {
            get
            {
                return _pincodeCountdown;
            }
            set
            {
                // CountdownMessage and TimerText both format this number, so they are re-raised
                // together with it.
                _pincodeCountdown = value;
                RaisePropertyChanged(() => PincodeCountdown);
                RaisePropertyChanged(() => CountdownMessage);
                RaisePropertyChanged(() => TimerText);
            }
        }

        /// <summary>
        /// The count is followed by one of three word forms, which TextHelper.GetDeclension chooses
        /// from the count.
        /// </summary>
        public string TimerText => $"{PincodeCountdown} {TextHelper.GetDeclension(PincodeCountdown, "секунда", "секунды", "секунд")}";

        public string ProceedText
        {
            get
            {
                if (Settings.IsEmail)
                {
                    return StringResources.Close;
                }
                else
                {
                    if (!IsValidatedSms)
                        return StringResources.RequestCode_VerificationContactInfoView;
                    else
                        return StringResources.Continue;
                }
            }
        }

        MvxCommand _proceedCommand;

        public ICommand ProceedCommand
        {
            get
            {
                return _proceedCommand ?? (_proceedCommand = new MvxCommand(DoProceedCommand));
            }
        }

        /// <summary>
        /// With the Email purpose it closes the window and goes back to ProfileViewModel. For other
        /// purposes, inside the window it submits a non-empty code (an empty code does nothing),
        /// and outside the window it requests a new code.
        /// </summary>
        async void DoProceedCommand()
        {
            if (_pincodePurpose == PincodePurpose.Email)
            {
                StartTimer(false);
                ChangePresentation(new BackNavigationHint { ViewModelTypes = new List<Type> { typeof(ProfileViewModel) } });
            }
            else
            {
            if (IsValidatedSms)
            {
                if (SmsCode.HasValue())
                {
                    OnPincodeProceed(SmsCode);
                }
            }
            else
            {
                await RequestVerificationCode();
            }
           }
        }

        /// <summary>
        /// Exceptions are traced and set the error flag.
        /// </summary>
        async Task RequestVerificationCode()
        {
            // With Registration it resends through the provider using the stored registration
            // request id and token, and success records a metric and opens the window. With
            // ProfileMobileNumber it writes VerificationValue into the mobile contact and saves
            // it, which triggers sending the code. Any other purpose does nothing. Every exception
            // is traced and sets IsHasError.
            try
            {
                if (_pincodePurpose == PincodePurpose.Registration)
                {
                    var response = await _authorizationVALNOZOContentProvider.ResendPinCode(Settings.EntToken,
                                                                                  Settings.RegistrationRequestId,
                                                                                  Settings.RegistrationToken);
                    if (!response.HasError)
                    {
                        // Хитмап для смс
                        ReportMetricaEvent(MetrikaEvents.SendSmsFromRegistrationScreen);
                        StartTimer(true);
                        IsHasError = false;
                    }
                    else
                    {
                        IsHasError = true;
                    }
                }
                else if (_pincodePurpose == PincodePurpose.ProfileMobileNumber)
                {
                    var profileContentProvider = Mvx.Resolve<IProfileContentProvider>();
                    var contactsResponse = await profileContentProvider.GetContactsData(Settings.ValnozoOid);
                    if (CheckServiceResponse(contactsResponse, false, null))
                    {
                        // The finally block hides the indicator even when the save throws, so each
                        // ShowIndicator is matched by a HideIndicator.
                        ShowIndicator();
                        try
                        {
                            var mobileContact = contactsResponse.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile);
                            mobileContact.Value = VerificationValue;
                            // The ETag read with the contacts is passed back along with the
                            // updated contact.
                            await profileContentProvider.CreateOrUpdateContact(mobileContact, Settings.ValnozoOid, contactsResponse.Data.ETag);
                        }
                        finally
                        {
                            HideIndicator();
                        }
                    }
                    // The window opens even when CheckServiceResponse rejects the contacts
                    // response, because this call sits outside that check.
                    StartTimer(true);
                }
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.ToString());
                IsHasError = true;
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Clearing the code and marking it correct removes any error state left from a
            // previous visit to the page.
            SmsCode = string.Empty;
            IsCorrectCode = true;

            // Email mode without registration opens no window. In the other cases, a set
            // IsTimerStarted flag first goes through StartTimer(false), which clears
            // PincodeSendTime, so the window restarts at the full 300 seconds. A stored send time
            // with the flag unset is continued instead.
            if (!Settings.IsEmail || _pincodePurpose == PincodePurpose.Registration)
            {
                if (Settings.IsTimerStarted)
                    StartTimer(false);

                StartTimer(true);
            }
        }

        public override void Activated()
        {
            base.Activated();

            DataLoaded();
        }

        void StartTimer(bool isStarted)
        {
            // With true, the countdown is preset to 300 and the stored send time is checked. If
            // that time is still inside the window, the remaining seconds are used; otherwise the
            // check clears it, the current time is stored and the second check opens a full
            // window. Example: a code stored 120 seconds ago gives a countdown of 180.
            Settings.IsTimerStarted = isStarted;

            if (isStarted)
            {
                PincodeCountdown = SecondsBeforeCanResendPin;

                CheckCoountdown(PincodeSendTime);

                if (!PincodeSendTime.HasValue)
                {
                    PincodeSendTime = DateTime.UtcNow;
                    CheckCoountdown(PincodeSendTime);
                }
            }
            else
            {
                // Closing the window clears the send time, the count and the timer, and sets
                // IsValidatedSms false, so the page returns to its request-code state.
                PincodeSendTime = null;
                PincodeCountdown = 0;

                _countdownTimer?.Cancel();
                _countdownTimer = null;

                IsValidatedSms = false;
                Settings.IsTimerStarted = false;
            }
        }

        /// <summary>
        /// The value is kept in Settings rather than in a field, so any instance of this view model
        /// reads and writes the same send time.
        /// </summary>
        DateTime? PincodeSendTime
        {
            get
            {
                return Settings.PincodeSendTime;
            }
            set
            {
                Settings.PincodeSendTime = value;
            }
        }

        public void CheckCoountdown(DateTime? pincodeSendTime)
        {
            // A time is accepted only if it is not in the future and at most 300 seconds old.
            // Example: sent 42.7 seconds ago gives (int)42.7 = 42, so the countdown is 258. A
            // null, future or older time is cleared instead.
            if (pincodeSendTime.HasValue && pincodeSendTime.Value <= DateTime.UtcNow && (DateTime.UtcNow - pincodeSendTime.Value).TotalSeconds <= SecondsBeforeCanResendPin)
            {
                PincodeCountdown = SecondsBeforeCanResendPin - (int)((DateTime.UtcNow - pincodeSendTime.Value).TotalSeconds);

                // A running timer is cancelled before a new one is created, so only one timer
                // decrements the count.
                if (_countdownTimer != null && !_countdownTimer.IsCancellationRequested)
                {
                    _countdownTimer.Cancel();
                    _countdownTimer = null;
                }

                _countdownTimer = new Timer(CountdownTick, null, 0, 1000);
            }
            else
            {
                PincodeSendTime = null;
            }
        }

        Timer _countdownTimer;

        private void CountdownTick(object obj)
        {
            // Each call lowers the count by one.
            PincodeCountdown--;

            // At zero the timer is disposed, the window closes, and the code, the send time and
            // the error flag are reset, so Proceed requests a new code.
            if (_pincodeCountdown <= 0)
            {
                _countdownTimer.Dispose();
                _countdownTimer = null;

                IsValidatedSms = false;
                Settings.PincodeSendTime = null;
                SmsCode = string.Empty;
                IsCorrectCode = true;
                Settings.IsTimerStarted = false;
            }
            else if (!IsValidatedSms)
            {
                IsValidatedSms = true;
            }
        }

        async void OnPincodeProceed(string pincodeString)
        {
            // The Email purpose is not handled here, because DoProceedCommand deals with it before
            // reaching this method.
            if (_pincodePurpose == PincodePurpose.Registration)
            {
                GetRegistrationResult(pincodeString);
            }
            else if (_pincodePurpose == PincodePurpose.ProfileMobileNumber)
            {
                GetMobileVerificationResult(pincodeString);
            }
        }

        async void GetMobileVerificationResult(string pincodeString)
        {
            // The contacts are loaded again and the mobile contact takes VerificationValue before
            // approval, so the code is checked against the number the user entered.
            var profileContentProvider = Mvx.Resolve<IProfileContentProvider>();

            ShowIndicator();
            var contactsResponse = await profileContentProvider.GetContactsData(Settings.ValnozoOid);
            if (CheckServiceResponse(contactsResponse, false, null))
            {
                var mobileContact = contactsResponse.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile);
                mobileContact.Value = VerificationValue;
                var response = await profileContentProvider.ApproveMobileContact(mobileContact, Settings.ValnozoOid, pincodeString);
                HideIndicator();

                // On success the new number is stored in Settings.UserPhoneNumber and the page
                // navigates back. A rejection keeps the user on the page with IsCorrectCode false.
                if (!response.HasError)
                {
                    RaisePropertyChanged(() => VerificationValue);
                    Settings.UserPhoneNumber = VerificationValue;
                    GoToPreviewsScreen();
                }
                else
                {
                    IsCorrectCode = false;
                }
            }
            else
            {
                // The indicator is hidden on both paths, since it was shown before the contacts
                // request.
                HideIndicator();
            }
        }

        async void GetRegistrationResult(string pincodeString)
        {
            var targetPlatform = Mvx.Resolve<ITargetPlatform>();

            ShowIndicator();
            // Authorization sends the device auth id, the stored registration request id and
            // token, and the device name and type together with the entered code.
            var response = await _authorizationVALNOZOContentProvider.Authorize(Settings.DeviceAuthId,
                                                                      Settings.EntToken,
                                                                      pincodeString,
                                                                      Settings.RegistrationRequestId,
                                                                      Settings.RegistrationToken,
                                                                      targetPlatform.DeviceName,
                                                                      targetPlatform.DeviceType);
            HideIndicator();

            if (!response.HasError)
            {
                // On success the temporary access token and the oid are stored, the user is marked
                // as new, and UserPincodeViewModel is shown next.
                Settings.TempAccessToken = response.Data.AccessToken;
                Settings.ValnozoOid = response.Data.Oid;
                Settings.IsNewUser = true;
                ShowViewModel<UserPincodeViewModel>();
            }
            else
            {
                IsCorrectCode = false;
            }
        }

        void GoToPreviewsScreen()
        {
            // The list of view model types reaches the presenter through BackNavigationHint, which
            // decides the back target from it.
            ChangePresentation(new BackNavigationHint { ViewModelTypes = new List<Type> { typeof(ProfileViewModel), typeof(VerificationPassportViewModel), typeof(VerificationPersonalDataViewModel), typeof(VerificationSnilsViewModel), typeof(ServicesViewModel), typeof(OnlineServicesCatalogViewModel) } });
        }

        void DoCloseConfirmationCommand()
        {
            // In the unauthorized flow, confirming the registration cancel runs DoGoBackCommand,
            // which also closes the window. iOS shows an action sheet and other platforms show a
            // confirm dialog.
            if (IsUnauthorized)
            {
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS)
                {
                    Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
                    {
                        Title = StringResources.CancelRegistration,
                        Cancel = new ActionSheetOption(StringResources.No, () => { return; }),
                        UseDefaultSheet = true,
                        Options = new List<ActionSheetOption>
                        {
                            new ActionSheetOption(StringResources.Yes, DoGoBackCommand)
                        }
                    });
                }
                else
                {
                    Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                    {
                        Message = StringResources.CancelRegistration,
                        CancelText = StringResources.No.ToUpper(),
                        OkText = StringResources.Yes.ToUpper(),
                        OnAction = b =>
                        {
                            if (b)
                            {
                                DoGoBackCommand();
                            }
                        }
                    });
                }
            }
            else
			{
			
			// In phone mode, confirming clears the window. iOS then opens the Profile menu
			// section, while other platforms navigate back with GoToPreviewsScreen.
			if (!IsEmail)
				{
					if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS)
					{
						Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
						{
							Title = StringResources.CloseWithoutSave,
							Cancel = new ActionSheetOption(StringResources.Cancel, () => { return; }),
							UseDefaultSheet = true,
							Options = new List<ActionSheetOption>
						{
							new ActionSheetOption(StringResources.Yes, () =>
							{
								StartTimer(false);
								ChangePresentation(new OpenMenuItemHint(Section.Profile));
							})
						}
						});
					}
					else
					{
						Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
						{
							Message = StringResources.CloseVerificationChangeMobilePhone,
							CancelText = StringResources.Cancel.ToUpper(),
							OkText = StringResources.Yes.ToUpper(),
							OnAction = b =>
							{
								if (b)
								{
									StartTimer(false);
									GoToPreviewsScreen();
								}
							}
						});
					}
				}
				else {
				  // Email mode opens the Profile section without asking and without calling
				  // StartTimer(false).
				  ChangePresentation(new OpenMenuItemHint(Section.Profile));
			    }
			}
        }

        protected override void DoGoBackCommand()
        {
            // The window is closed before the base navigation, so a later visit does not resume
            // this countdown.
            StartTimer(false);

            base.DoGoBackCommand();
        }

        ICommand _closeConfirmationCommand;

        public ICommand CloseСonfirmationCommand
        {
            get
            {
                return _closeConfirmationCommand ?? (_closeConfirmationCommand = new MvxCommand(DoCloseConfirmationCommand));
            }
        }

        public override void ViewUnloaded()
        {
            // On WinRT the window is left running across an unload. Elsewhere it is closed and the
            // send time is cleared, so the next load starts a fresh 300-second window.
            if (Mvx.Resolve<ITargetPlatform>().Platform != Platform.WinRT)
            {
                StartTimer(false);
            }

            base.ViewUnloaded();
        }
    }
}
