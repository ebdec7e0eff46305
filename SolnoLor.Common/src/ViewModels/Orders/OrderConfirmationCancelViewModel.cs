/*
 * Drives a screen where the user confirms an order cancellation with an SMS code: it asks
 * IOrderContentProvider for a code, counts down until a new code may be requested, checks the
 * typed code and then cancels the order. ProceedCommand works in two modes chosen by
 * IsValidatedSms: while false it requests a code, and while true it sends the typed code to be
 * checked. StartTimer and CheckCoountdown keep the countdown in step with a send time and a
 * started flag held in Settings, so a countdown can resume when the view loads again.
 * CountdownTick lowers the count and puts the screen back into request mode at zero. The
 * wrong-code attempt count is static, so every instance shares it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Orders
{
    /// <summary>
    /// Bindable state for the cancel-confirmation screen; most setters also raise change
    /// notifications for the derived texts that depend on them.
    /// </summary>
    public class OrderСonfirmationСancelViewModel : BusyCapableViewModel
    {
        readonly IOrderContentProvider _orderContentProvider;

        public OrderСonfirmationСancelViewModel()
        {
            _orderContentProvider = Mvx.Resolve<IOrderContentProvider>();
        }

        MvxCommand _proceedCommand;
        MvxCommand _closeConfirmationCommand;
        Timer _countdownTimer;
        string _phoneNumber;
        string _smsCode;
        int _pincodeCountdown;
        bool _isValidatedSms;
        bool _isCorrectCode;
        bool _isHasError;
        private long _orderId;

        /// <summary>
        /// Length of the countdown in seconds; Init replaces it, and each server reply to a code
        /// request replaces it again.
        /// </summary>
        int SecondsBeforeCanResendPin = 300; //5 минут
        /// <summary>
        /// Static, so the remaining attempts outlive any single screen; RequestnCode and
        /// ViewUnloaded set it back to 3.
        /// </summary>
        static int countAttempts = 3;
        string _wrongCodeText = $"Неверный код, у вас осталось {countAttempts} попытки";
        bool _isEditAllowed = true;

        /// <summary>
        /// The delay arrives in milliseconds and is stored in whole seconds, so the default 30*1000
        /// becomes 30 and 45500 becomes 45.
        /// </summary>
        public void Init(string phoneNumber, long orderId, int milliseconds = 30*1000)
        {
            _phoneNumber = phoneNumber;
            SecondsBeforeCanResendPin = milliseconds / 1000;
            _orderId = orderId;
        }
        
        
        public override string PageTitle => "Подтвердите телефон";

        public string WrongCodeText
        {
            get => _wrongCodeText;
            set
            {
                _wrongCodeText = value;
                RaisePropertyChanged(() => WrongCodeText);
            }
        }

        public string VerificationValue
        {
            get => _phoneNumber;
            set
            {
                _phoneNumber = value;
                RaisePropertyChanged(() => VerificationValue);
            }
        }

        public string SmsCode
        {
            get => _smsCode;
            set
            {
                _smsCode = value;
                RaisePropertyChanged(() => SmsCode);
                RaisePropertyChanged(() => IsProceedButtonVisible);
            }
        }

        public bool IsEditAllowed
        {
            get => _isEditAllowed;
            set
            {
                _isEditAllowed = value;
                RaisePropertyChanged(() => IsEditAllowed);
            }
        }

		/// <summary>
		/// In request mode the button is always shown; once a code has been sent it appears only
		/// for 4 to 8 typed characters, so "123" hides it and "1234" shows it.
		/// </summary>
		public bool IsProceedButtonVisible => !IsValidatedSms || (SmsCode.Length >= 4 && SmsCode.Length <= 8);

        public string SendCode
        {
            get
            {
                if (!IsValidatedSms)
                    return string.Format(StringResources.CodeIsExpired_VerificationContactInfoView, VerificationValue);
                else
                    return string.Format(StringResources.SendCodeOn_VerificationContactInfoView, VerificationValue);
            }
        }

        public bool IsValidatedSms
        {
            get => _isValidatedSms;
            set
            {
                _isValidatedSms = value;
                RaisePropertyChanged(() => IsValidatedSms);
                RaisePropertyChanged(() => SendCode);
                RaisePropertyChanged(() => ProceedText);
                RaisePropertyChanged(() => IsProceedButtonVisible);
                RaisePropertyChanged(() => SmsCode);
            }
        }

        public bool IsCorrectCode
        {
            get => _isCorrectCode;
            set
            {
                _isCorrectCode = value;
                RaisePropertyChanged(() => IsCorrectCode);
            }
        }

        public bool IsHasError
        {
            get => _isHasError;
            set
            {
                _isHasError = value;
                RaisePropertyChanged(() => IsHasError);
            }
        }

        public string CountdownMessage => string.Format(StringResources.PortalMessageOnEmail_VerificationContactInfoView,
            PincodeCountdown);

        public int PincodeCountdown
        {
            get => _pincodeCountdown;
            set
            {
                _pincodeCountdown = value;
                RaisePropertyChanged(() => PincodeCountdown);
                RaisePropertyChanged(() => CountdownMessage);
                RaisePropertyChanged(() => TimerText);
            }
        }

        public string TimerText =>
            $"{PincodeCountdown} {TextHelper.GetDeclension(PincodeCountdown, "секунда", "секунды", "секунд")}";

        public string ProceedText
        {
            get
            {
                if (!IsValidatedSms)
                    return StringResources.RequestCode_VerificationContactInfoView;
                else
                    return StringResources.Continue;
            }
        }

        public ICommand ProceedCommand => _proceedCommand ?? (_proceedCommand = new MvxCommand(DoProceedCommand));

        public ICommand CloseСonfirmationCommand => _closeConfirmationCommand ?? (_closeConfirmationCommand = new MvxCommand(DoCloseConfirmationCommand));

        /// <summary>
        /// While no code is active, this fetches one; otherwise it checks the typed code, and an
        /// empty entry does nothing.
        /// </summary>
        async void DoProceedCommand()
        {
            if (IsValidatedSms)
            {

                // Попытка проверить введеный код
                if (SmsCode.HasValue())
                {
                    OnPincodeProceed(SmsCode);
                }
            }
            else
            {
                // Запрашиваем код
                await RequestnCode();
            }
        }

        /// <summary>
        /// Sets the attempt budget back to 3 before each new code, so a fresh code always allows
        /// three tries.
        /// </summary>
        private async Task RequestnCode()
        {
            countAttempts = 3;
            _wrongCodeText = $"Неверный код, у вас осталось {countAttempts} попытки";
            await RequestVerificationCode();
        }

        private async Task RequestVerificationCode()
        {
            try
            {
                var response = await _orderContentProvider.CancelOrderSMS(_orderId);
                // A 429 error code means the server refused to send another code: the countdown
                // then acts as a lockout, and input is blocked until CountdownTick releases it.
                if(response?.Error?.Code == "429")
                {
                    _wrongCodeText = $"Превышено количество попыток отправки кода. Вы сможете запросить новый код через {PincodeCountdown}";
                    // The server's Data is a delay in milliseconds, so 120000 gives a 120 second
                    // wait; 300 is used only when the response is null.
                    SecondsBeforeCanResendPin = response!=null ? response.Data / 1000: 300; //5 минут
                    StartTimer(true);
                    IsEditAllowed = false;
                    // StartTimer has just switched to code-entry mode, so this switches back and
                    // keeps the button on requesting a code during the lockout.
                    IsValidatedSms = false;
                    IsCorrectCode = false;
                    RaisePropertyChanged(() => WrongCodeText);
                }
                else
                {
                    // On a normal reply the countdown is restarted only when the base class's
                    // CheckServiceResponse accepts the response; failures are only traced.
                    if (CheckServiceResponse(response))
                    {
                        SecondsBeforeCanResendPin = response!=null ? response.Data / 1000: 300; //5 минут
                        StartTimer(true);
                        IsHasError = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Mvx.Trace(ex.ToString());
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SmsCode = string.Empty;
            IsCorrectCode = true;
            IsEditAllowed = true;

            // A countdown flagged as running from an earlier visit is stopped first, and that also
            // clears the stored send time; StartTimer(true) then starts a new full countdown.
            if (Settings.IsTimerStarted)
            {
                StartTimer(false);
            }
            StartTimer(true);
        }

        public override void Activated()
        {
            base.Activated();
            DataLoaded();
        }

        /// <summary>
        /// true starts or resumes the countdown in code-entry mode; false clears the stored send
        /// time, the timer and the started flag, and goes back to request mode.
        /// </summary>
        void StartTimer(bool isStarted)
        {
            Settings.IsTimerStarted = isStarted;
            IsValidatedSms = true;

            if (isStarted)
            {
                // The countdown is set to its full length first, and CheckCoountdown lowers it by
                // the time already passed when the stored send time is still valid.
                PincodeCountdown = SecondsBeforeCanResendPin;
                // время жизни кода не истекло?
                CheckCoountdown(PincodeSendTime);

                // CheckCoountdown clears a stored time that has expired, so a null here means no
                // valid code is active: the current time is stored, and the second check starts a
                // full-length countdown.
                if (PincodeSendTime == null)
                {
                    PincodeSendTime = DateTime.UtcNow;
                    // время жизни кода не истекло?
                    CheckCoountdown(PincodeSendTime);
                }
            }
            else
            {
                // Время жизни истекло
                Settings.PincodeSendTime = null;
                PincodeCountdown = 0;
                _countdownTimer?.Cancel();
                _countdownTimer = null;
                IsValidatedSms = false;
                Settings.IsTimerStarted = false;
            }
        }

        DateTime? PincodeSendTime
        {
            get => Settings.PincodeSendTime;
            set => Settings.PincodeSendTime = value;
        }

        /// <summary>
        /// Restarts the ticking timer with the seconds left when the send time lies within the last
        /// 300 seconds; in every other case, including null, it clears the stored send time.
        /// </summary>
        public void CheckCoountdown(DateTime? pincodeSendTime)
        {
            if (pincodeSendTime != null)
            {
                // Only the time of day is compared, so a send time stored before midnight and
                // checked after it counts as later than now and is cleared.
                if (pincodeSendTime.Value.TimeOfDay <= DateTime.UtcNow.TimeOfDay)
                {
                    if ((DateTime.UtcNow.TimeOfDay - pincodeSendTime.Value.TimeOfDay).TotalSeconds <= 300)
                    {
                        // Example: with a 30 second window, a code sent at 10:00:00 and checked at
                        // 10:00:20 leaves 30 - 20 = 10 seconds.
                        PincodeCountdown = SecondsBeforeCanResendPin -
                            (int)(DateTime.UtcNow.TimeOfDay - pincodeSendTime.Value.TimeOfDay).TotalSeconds;
                        // Any running timer is cancelled before a new one is made, so two timers
                        // cannot both lower PincodeCountdown.
                        if (_countdownTimer != null)
                        {
                            if (!_countdownTimer.IsCancellationRequested)
                            {
                                _countdownTimer.Cancel();
                                _countdownTimer = null;
                            }
                        }
                        _countdownTimer = new Timer(CountdownTick, null, 0, 1000, false);
                        return;
                    }
                }
            }

            PincodeSendTime = null;
        }

        /// <summary>
        /// Each tick removes one second; at zero the timer is disposed, the screen returns to
        /// request mode with a cleared code, and input is allowed again.
        /// </summary>
        void CountdownTick(object obj)
        {
            PincodeCountdown--;

            if (_pincodeCountdown <= 0)
            {
				_countdownTimer.Dispose();
				_countdownTimer = null;

                IsValidatedSms = false;

                Settings.PincodeSendTime = null;

                SmsCode = string.Empty;
				IsCorrectCode = true;

				Settings.IsTimerStarted = false;
                IsEditAllowed = true;

            }
            else
            {
                // During a lockout the message is rebuilt on each tick, so the seconds shown keep
                // falling.
                if (!IsEditAllowed)
                    WrongCodeText =
                        $"Превышено количество попыток отправки кода. Вы сможете запросить новый код через {PincodeCountdown} секунд";
            }
        }

        /// <summary>
        /// Sends the code to be checked; a response that is null or has no error is treated as
        /// success, and the cancellation request follows.
        /// </summary>
        async void OnPincodeProceed(string code)
        {
            var response = await _orderContentProvider.CancelOrderSMSCheck(_orderId, code);

            if (response != null && response.HasError)
            {
                switch (response.Error?.Code)
                {
                    // A 409 error code marks a wrong code and uses up one attempt: starting from
                    // 3, the first miss shows 2 left with the plural wording, the next shows 1
                    // with the singular wording, and then the text has no count.
                    case "409":
                        countAttempts--;
                        IsCorrectCode = false;
                        if (countAttempts > 1)
                            WrongCodeText = $"Неверный код, у вас осталось {countAttempts} попытки";
                        else if (countAttempts == 1)
                            WrongCodeText = $"Неверный код, у вас осталось {countAttempts} попытка";
                        else
                            WrongCodeText = "Неверный код";
                        RaisePropertyChanged(() => WrongCodeText);
                        break;

                    // A 403 or 429 error code requests a new code at once, which also sets the
                    // attempt count back to 3.
                    case "403":
                    case "429":
                        await RequestnCode();
                        break;
                }
            }
            else
            {
                IsCorrectCode = true;

                ShowIndicator();
                // The order is cancelled with a fixed reason text while the busy indicator is
                // shown, and the screen then goes back whatever CheckServiceResponse decides.
                response = await _orderContentProvider.CancelOrder(_orderId, StringResources.OrderDetails_CancelReason);
                HideIndicator();

                CheckServiceResponse(response);
                DoGoBackCommand();
            }

        }

        /// <summary>
        /// Asks before leaving, using an action sheet on iOS and a confirm dialog on other
        /// platforms; both send a "yes" answer to DoGoBackCommand.
        /// </summary>
        void DoCloseConfirmationCommand()
        {
            if (Mvx.Resolve<ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.iOS)
            {
                Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
                {
                    Title = "Вернуться на детали по заявлению?",
                    Cancel = new ActionSheetOption(StringResources.No, () => { }),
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
                    Message = "Вернуться на детали по заявлению?",
                    CancelText = StringResources.No.ToUpper(),
                    OkText = StringResources.Yes.ToUpper(),
                    OnAction = b => { if (b) DoGoBackCommand(); }
                });
            }
        }

        void GoToPreviewsScreen()
        {
            ChangePresentation(new BackNavigationHint
            {
                ViewModelTypes = new List<Type> { typeof(OrderDetailsViewModel) },
            });
        }

        /// <summary>
        /// The countdown is stopped before navigating back, so the Settings flags and send time do
        /// not carry over to a later visit.
        /// </summary>
        protected override void DoGoBackCommand()
        {
            StartTimer(false);
            base.DoGoBackCommand();
        }

        public override void ViewUnloaded()
        {
            // On Android the countdown is left running while the view is unloaded; on other
            // platforms it is stopped and its stored state cleared.
            if (Mvx.Resolve<ITargetPlatform>().Platform != Utilities.TargetPlatform.Platform.Droid)
            {
                StartTimer(false);
            }

            base.ViewUnloaded();
            countAttempts = 3;
        }
    }
}
