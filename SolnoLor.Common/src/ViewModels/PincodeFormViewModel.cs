/*
 * Drives a PIN-entry popup that serves two purposes: finishing registration and confirming a
 * profile mobile number. The constructor picks a resend cooldown of 300 seconds for
 * ProfileMobileNumber and 40 for any other purpose. It then resumes any cooldown still running
 * from a send time saved in Settings, which keeps one slot for Registration and another for every
 * other purpose. A timer counts _pincodeCooldown down, refreshes CooldownMessage and clears
 * IsCooldownPincodeResent when it reaches zero. Continue either authorizes with the PIN or hands
 * the PIN to OnProceed, and then closes the popup. Resend requests a new code and restarts the
 * cooldown.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Entities.Profile;
using PersonalContact = SolnoLor.Entities.Profile.PersonalContact;

namespace SolnoLor.Common.ViewModels
{

    public class PincodeFormViewModel : BusyCapableViewModel
    {
        public const string REGISTRATION = "reg";
        public const string MOBILE_APPROVE = "mob"; 

        /// <summary>
        /// Called with the entered PIN only for ProfileMobileNumber, and only when MobileContact is
        /// set.
        /// </summary>
        public Action<string> OnProceed;

        /// <summary>
        /// Assigned by the host; both Close and a Continue that passes its guards call it.
        /// </summary>
        public Action ClosePopup;

        /// <summary>
        /// Needed for ProfileMobileNumber: Continue does nothing without it, and Resend copies the
        /// server's ETag onto it before sending it.
        /// </summary>
        public PersonalContact MobileContact;

        /// <summary>
        /// Taken with TryEnter in DoResendCommand, so an overlapping resend is skipped instead of
        /// queued.
        /// </summary>
        private readonly object _lockObject = new object();

        public PincodeFormViewModel(PincodePurpose pincodePurpose)
        {
            _authorizationVALNOZOContentProvider = Mvx.Resolve<IAuthorizationVALNOZOContentProvider>();
            _isBusy = false;
            _pincodePurpose = pincodePurpose;
            // TimeSpan.FromMinutes(5) gives 300 seconds and FromSeconds(40) gives 40.
            SecondsBeforeCanResendPin = pincodePurpose == PincodePurpose.ProfileMobileNumber ? (int)TimeSpan.FromMinutes(5).TotalSeconds : (int)TimeSpan.FromSeconds(40).TotalSeconds;

            _pincodeCooldown = SecondsBeforeCanResendPin;
            // Resumes a cooldown from an earlier send, or clears the saved send time if that
            // cooldown has run out.
            CheckCooldawn(PincodeSendTime);
        }

        public PincodePurpose PincodePurpose
        {
            get { return _pincodePurpose; }
        }

        public ICommand CloseCommand
        {
            get { return _closeCommand = _closeCommand ?? new MvxCommand(DoCloseCommand); }
        }

        /// <summary>
        /// Persisted so a cooldown outlives this view model. Registration uses PincodeSendTime, and
        /// every other purpose uses PincodeMobileSendTime.
        /// </summary>
        private DateTime? PincodeSendTime
        {
            get
            {
                if (_pincodePurpose == PincodePurpose.Registration)
                    return Settings.PincodeSendTime;
                return Settings.PincodeMobileSendTime;
            }

            set
            {
                if (_pincodePurpose == PincodePurpose.Registration)
                    Settings.PincodeSendTime = value;
                else
                    Settings.PincodeMobileSendTime = value;
            }
        }


        public string CloseButtonText
        {
            get
            {
                return _pincodePurpose == PincodePurpose.Registration ? StringResources.Close : StringResources.Later;
            }
        }

        public string ApproveButtonText
        {
            get
            {
                return _pincodePurpose == PincodePurpose.Registration ? StringResources.Continue : StringResources.Approve;
            }
        }

        public string CooldownMessage
        {
            get
            {
                return
                    _pincodePurpose == PincodePurpose.Registration
                        ? string.Format(StringResources.PincodeCooldown, _pincodeCooldown)
                        : string.Format(StringResources.PersonalData_SmsWindowFooterFormat, _pincodeCooldown);
            }
        }

        public string HintText
        {
            get
            {
                return _pincodePurpose == PincodePurpose.Registration ? StringResources.EnterPincode : StringResources.PersonalData_SmsWindowPlaceHolder;
            }
        }

        public string HeaderText
        {
            get
            {
                return _pincodePurpose == PincodePurpose.Registration ? StringResources.UsePincodeToCompleteLogin : StringResources.PersonalData_SmsWindowHeader;
            }
        }

        public bool IsPhoneNumberInfoVisible
        {
            get { return _pincodePurpose == PincodePurpose.Registration; }
        }

        public bool AllowResend
        {
            get { return _pincodePurpose == PincodePurpose.Registration; }
        }

        public bool CanContinue
        {
            get
            {
                // The PIN must be exactly as long as PincodeMask (8 characters), and no authorize
                // call may be running. For example, "1234567" gives false.
                return Pincode.HasValue() && Pincode.Length == PincodeMask.Length && !_isBusy;
            }
        }
        public string PincodeMask
        {
            // Only the length of this mask is used here.
            get { return "dddddddd"; }
        }

        public ICommand ContinueCommand
        {
            get { return _continueCommand = _continueCommand ?? new MvxCommand(DoContinueCommand); }
        }


        public string PincodeSendedFormattedMessage
        {
            get
            {
                return string.Format(StringResources.PincodeSended, Phone);
            }
        }

        public ICommand ResendPincodeCommand
        {
            get { return _resendPincodeCommand = _resendPincodeCommand ?? new MvxCommand(DoResendCommand); }
        }

        public string Phone
        {
            get { return Settings.UserPhoneNumber; }
        }

        public string Pincode
        {
            get { return _pincode; }
            set
            {
                _pincode = value;
                RaisePropertyChanged(() => Pincode);
                // CanContinue depends on Pincode, so it is re-raised to keep the continue button's
                // state current.
                RaisePropertyChanged(() => CanContinue);
            }
        }

        /// <summary>
        /// Written both by the timer tick and by the resend path. While it is true, DoResendCommand
        /// sends nothing.
        /// </summary>
        public bool IsCooldownPincodeResent
        {
            get { return _isCooldownPincodeResent; }
            set
            {
                _isCooldownPincodeResent = value;
                RaisePropertyChanged(() => IsCooldownPincodeResent);
            }
        }

        protected override bool AutoReportToMetricaOnActivated
        {
            get { return false; }
        }

        public override void Activated()
        {
            base.Activated();

            // With no saved send time, the popup treats the moment it is shown as the send time
            // and starts a full cooldown.
            if (!PincodeSendTime.HasValue)
            {
                DateTime pincodeSendTime = DateTime.UtcNow;
                PincodeSendTime = pincodeSendTime;
                CheckCooldawn(pincodeSendTime);
            }
        }

        /// <summary>
        /// Only the time-of-day parts of the UTC times are compared. For example, with a send at
        /// 10:00:00, a check at 10:00:15 and a 300-second limit, 15 ≤ 300, so the cooldown becomes
        /// 285 and the timer restarts. If the elapsed time exceeds the limit, the send time-of-day
        /// is later than now, or there is no send time, the saved time is cleared instead.
        /// </summary>
        public void CheckCooldawn(DateTime? pincodeSendTime)
        {
            if (pincodeSendTime.HasValue)
            {
                if (pincodeSendTime.Value.TimeOfDay <= DateTime.UtcNow.TimeOfDay)
                {
                    if ((DateTime.UtcNow.TimeOfDay - pincodeSendTime.Value.TimeOfDay).TotalSeconds <= SecondsBeforeCanResendPin)
                    {
                        IsCooldownPincodeResent = true;
                        _pincodeCooldown = SecondsBeforeCanResendPin - (int)(DateTime.UtcNow.TimeOfDay - pincodeSendTime.Value.TimeOfDay).TotalSeconds;

                        // Cancels the previous timer before a new one is created, so that only one
                        // countdown decrements _pincodeCooldown.
                        if (_cooldownTimer != null && !_cooldownTimer.IsCancellationRequested)
                        {
                            _cooldownTimer.Cancel();
                            _cooldownTimer = null;
                        }

                        // CooldawnTick removes one second per call, so the count matches real
                        // seconds only if ticks come every 1000 ms.
                        _cooldownTimer = new Extensions.Timer(CooldawnTick, null, 0, 1000);

                        return;
                    }
                }
            }

            PincodeSendTime = null;
        }

        /// <summary>
        /// For example, with a 40-second cooldown the ticks go 3, 2, 1, 0. At 0 the timer is
        /// disposed, the counter returns to 40 for the next send, and the flag clears so resend is
        /// allowed again.
        /// </summary>
        private void CooldawnTick(object obj)
        {
            _pincodeCooldown -= 1;

            RaisePropertyChanged(() => CooldownMessage);

            if (_pincodeCooldown <= 0)
            {
                _cooldownTimer.Dispose();
                _pincodeCooldown = SecondsBeforeCanResendPin;
                RaisePropertyChanged(() => CooldownMessage);
                IsCooldownPincodeResent = false;
            }
        }


        private void DoCloseCommand()
        {
            if (ClosePopup != null)
            {
                ClosePopup();
            }
        }

        /// <summary>
        /// Each early return happens before ClosePopup, so the popup stays open when the host is
        /// unreachable or the PIN is incomplete.
        /// </summary>
        private async void DoContinueCommand()
        {

            if (!CheckHostReachability(DoContinueCommand))
            {
                return;
            }

            if (string.IsNullOrEmpty(Pincode))
            {
                return;
            }

            if (!CanContinue)
            {
                return;
            }

            if (_pincodePurpose == PincodePurpose.Registration)
            {
                // Keeping _isBusy true makes CanContinue false for the duration of the call, so a
                // repeated tap stops at the guard above.
                _isBusy = true;
                var _targetPlatform = Mvx.Resolve<ITargetPlatform>();

                ShowIndicator(null);

                var result = await _authorizationVALNOZOContentProvider.Authorize(Settings.DeviceAuthId, Settings.EntToken, Pincode, Settings.RegistrationRequestId, Settings.RegistrationToken,
                    _targetPlatform.DeviceName, _targetPlatform.DeviceType);


                HideIndicator();
                _isBusy = false;


                if (CheckServiceResponse(result))
                {
                    // On success, the token, the oid and the new-user flag are stored before
                    // navigating to UserPincodeViewModel.
                    Settings.TempAccessToken = result.Data.AccessToken;
                    Settings.ValnozoOid = result.Data.Oid;
                    Settings.IsNewUser = true;
                    ShowViewModel<UserPincodeViewModel>();
                }
            }
            else if (_pincodePurpose == PincodePurpose.ProfileMobileNumber)
            {
                if (MobileContact != null)
                {
                    if (OnProceed != null)
                    {
                        OnProceed(Pincode);
                    }
                }
            }

            // Runs after either branch, including when the authorize response failed the check.
            if (ClosePopup != null)
            {
                ClosePopup();
            }
        }

        private async void DoResendCommand()
        {
            if (!CheckHostReachability(DoResendCommand))
            {
                return;
            }

            bool lockTaken = false;
            try
            {
                // TryEnter with no timeout returns at once, so a resend already holding the lock
                // causes this one to do nothing.
                Monitor.TryEnter(_lockObject, ref lockTaken);
                if (lockTaken)
                {
                    if (!IsCooldownPincodeResent)
                    {
                        // Set before the first await, so any resend started while this one waits
                        // sees the flag and sends nothing.
                        IsCooldownPincodeResent = true;

                        if (_pincodePurpose == PincodePurpose.Registration)
                        {
                            var result = await _authorizationVALNOZOContentProvider.ResendPinCode(Settings.EntToken, Settings.RegistrationRequestId, Settings.RegistrationToken);

                            if (CheckServiceResponse(result))
                            {
                                ReportMetricaEvent(MetrikaEvents.SendSmsFromRegistrationScreen);
                            }
                        }
                        else if (_pincodePurpose == PincodePurpose.ProfileMobileNumber)
                        {
                            var profileContentProvider = Mvx.Resolve<IProfileContentProvider>();
                            var contactsResponse = await profileContentProvider.GetContactsData(Settings.ValnozoOid);

                            if (CheckServiceResponse(contactsResponse))
                            {
                                // The first Mobile contact on the server supplies the ETag.
                                // Without one, the contact list's own ETag is sent, so the contact
                                // is created rather than updated.
                                var oldMobileContact = contactsResponse.Data.Elements.FirstOrDefault(x => x.ContactType == PersonalContactType.Mobile);
                                if (oldMobileContact != null)
                                {
                                    MobileContact.ETag = oldMobileContact.ETag;
                                }

                                ShowIndicator(null);

                                var createResult = await profileContentProvider.CreateOrUpdateContact(MobileContact, Settings.ValnozoOid,
                                    oldMobileContact == null
                                        ? contactsResponse.Data.ETag
                                        : oldMobileContact.ETag);
                                HideIndicator();

                                CheckServiceResponse(createResult);
                            }
                        }

                        // The cooldown restarts whether or not the service responses passed their
                        // checks.
                        var date = DateTime.UtcNow;
                        PincodeSendTime = date;
                        CheckCooldawn(date);
                    }
                }
            }
            catch
            {
                // Any exception clears the flag, so the user can retry without waiting out a
                // cooldown.
                IsCooldownPincodeResent = false;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lockObject);
            }
        }

        private readonly IAuthorizationVALNOZOContentProvider _authorizationVALNOZOContentProvider;

        private MvxCommand _closeCommand;
        private MvxCommand _continueCommand;

        /// <summary>
        /// Holds at most one active countdown; CheckCooldawn replaces it and CooldawnTick disposes
        /// it.
        /// </summary>
        private Extensions.Timer _cooldownTimer;

        private volatile bool _isCooldownPincodeResent;

        private string _pincode;

        /// <summary>
        /// The remaining seconds shown in CooldownMessage. It returns to SecondsBeforeCanResendPin
        /// whenever a countdown ends.
        /// </summary>
        private int _pincodeCooldown;

        private readonly int SecondsBeforeCanResendPin;

        private MvxCommand _resendPincodeCommand;

        /// <summary>
        /// True only while the registration authorize call is in flight.
        /// </summary>
        private bool _isBusy;

        private readonly PincodePurpose _pincodePurpose;

    }

}
