/*
 * Collects the phone number for a mobile-operator bill payment and submits that payment. Init must
 * run first: it deserializes the prepared PaymentCreateParameter and sums the bill amounts, and
 * TotalSumm adds the expected fee to that sum. ViewLoaded prefills Phone from cached or freshly
 * fetched contact data, and every Phone change re-evaluates CanSubmit. CommitPayment writes the
 * phone into the payment order, sends it and turns error codes into alerts. CloseCommand returns
 * either to the web form or to the feed, depending on the flag captured in Init.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.ContentProviders.Payment.Parameters;
using Acr.UserDialogs;
using PersonalDataContactsResult = SolnoLor.Entities.Profile.PersonalDataContactsResult;

namespace SolnoLor.Common.ViewModels
{
    /// <summary>
    ///     Модель представления для заполнения данных для платежа 
    ///     от моб.оператора
    /// </summary>
    public class BillPhonePaymentViewModel : BusyCapableViewModel
    {
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly IMvxJsonConverter _jsonConverter;
        private readonly IPaymentContentProvider _paymentContentProvider;
        /// <summary>
        /// Only read when a successful payment is reported to metrics, as the event's source value.
        /// </summary>
        private string _billSource;
        private string _ipshAttributes;
        private MvxCommand _commitPaymentCommand;
        private string _phone;
        /// <summary>
        /// Chooses the route DoCloseCommand takes: back to the web form when true, to the feed
        /// otherwise.
        /// </summary>
        private bool _isFromForm;
        private decimal _totalSumm;
        private MvxCommand _closeCommand;
        /// <summary>
        /// Stays null until Init receives a non-empty serialized request; DoCommitPayment changes
        /// this object before sending it.
        /// </summary>
        private PaymentCreateParameter _createPayment;

        /// <summary>
        ///     Конструктор. 
        /// </summary>
        public BillPhonePaymentViewModel(
            IPaymentContentProvider paymentContentProvider,
            IMvxJsonConverter jsonConverter,
            ICommonObjectsService commonObjectsService,
            IProfileContentProvider profileContentProvider)
        {
            _profileContentProvider = profileContentProvider;
            _paymentContentProvider = paymentContentProvider;
            _commonObjectsService = commonObjectsService;
            _jsonConverter = jsonConverter;
        }

        /// <summary>
        ///     Общая сумма платежа (услуги + комиссии)
        /// </summary>
        public decimal TotalSumm
        {
            get
            {
                // Before Init sets a request, only the bill sum is returned; a missing ExpectedFee
                // counts as zero, so bills of 150 with a fee of 3 give 153.
                return _createPayment == null
                    ? _totalSumm
                    : _totalSumm + (_createPayment.PaymentOrder.ExpectedFee ?? decimal.Zero);
            }
        }

        /// <summary>
        ///     Номер телефона
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged(() => Phone);
                // CanSubmit is computed from _phone, so bound views must be told it may have
                // changed.
                RaisePropertyChanged(() => CanSubmit);
            }
        }

        /// <summary>
        ///     Команда закрытия
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                // Created on first access and reused afterwards, so bindings always get the same
                // command instance.
                _closeCommand = _closeCommand ?? new MvxCommand(DoCloseCommand);
                return _closeCommand;
            }
        }

        /// <summary>
        ///     Команда для выполнения плтежа
        /// </summary>
        public ICommand CommitPayment
        {
            get
            {
                _commitPaymentCommand = _commitPaymentCommand ?? new MvxCommand(DoCommitPayment);
                return _commitPaymentCommand;
            }
        }

        /// <summary>
        ///     Доступность подтверждения данных 
        /// </summary>
        public bool CanSubmit
        { 
            get
            {
                // Needs at least ten characters; the number ViewLoaded prefills is exactly ten
                // digits, which passes.
                return _phone.HasValue() && _phone.Length >= 10;
            }
        }

        /// <summary>
        ///     Заголовок
        /// </summary>
        public override string PageTitle
        {
            get
            {
                return StringResources.Phone;
            }
        }

        /// <summary>
        ///     Инициализирующий метод
        /// </summary>
        public void Init(
            string createPaymentRequestSerialized,
            string billSource,
            bool isFromForm)
        {
            _isFromForm = isFromForm;
            _billSource = billSource;
            if (createPaymentRequestSerialized.HasValue())
            {
                _createPayment = _jsonConverter.DeserializeObject<PaymentCreateParameter>(createPaymentRequestSerialized);
                // A single order item contributes the amount of its first bill sum, or zero when
                // it has none.
                if (_createPayment.PaymentOrderItem != null)
                {
                    _totalSumm = _createPayment.PaymentOrderItem.BillSumms.FirstOrDefault()?.Amount ?? decimal.Zero;
                }
                // When the multi-item list is present, its total replaces the single-item amount
                // instead of adding to it; items whose first sums are 100 and 50 set _totalSumm to
                // 150.
                if (_createPayment.PaymentOrderItems != null && _createPayment.PaymentOrderItems.PaymentOrderItems != null)
                {
                    _totalSumm =
                        _createPayment.PaymentOrderItems.PaymentOrderItems.Sum(x => x.BillSumms.FirstOrDefault()?.Amount ?? decimal.Zero);
                }
            }
        }

        /// <inheritdoc />
        public override async void ViewLoaded()
        {
            // Contacts are fetched only when the shared object cache lacks them, and the response
            // goes through the usual service check.
            if (!_commonObjectsService.Contains<PersonalDataContactsResult>())
            {
                var response = await _profileContentProvider.GetContactsData(Settings.ValnozoOid);
                CheckServiceResponse(response);
            }

            // Read from the cache whether or not a fetch happened; if it is still null, Phone is
            // left as it was.
            var contactsData = _commonObjectsService.GetObject<PersonalDataContactsResult>();
            if (contactsData != null)
            {
                // Keeps only digits, so "+7 (912) 345-67-89" becomes "79123456789".
                var phone = contactsData.FirstMobilePhone.HasValue()
                    ? new string(contactsData.FirstMobilePhone.ToCharArray().Where(char.IsDigit).ToArray())
                    : string.Empty;
                // Takes the last ten digits, turning "79123456789" into "9123456789"; a number
                // with ten digits or fewer gives an empty Phone.
                Phone = phone.Length > 10 ? phone.Substring(phone.Length - 10, 10) : string.Empty;
            }
        }

        private void DoCloseCommand()
        {
            // Set in both branches so the feed refreshes after this screen closes.
            Settings.NeedFeedUpdate = true;
            if (_isFromForm)
            {
                // Goes back through the stack to WebFormServiceViewModel, the screen the payment
                // started from.
                ChangePresentation(new BackNavigationHint
                {
                    ViewModelTypes = new List<Type>()
                    {
                        typeof(WebFormServiceViewModel)
                    }
                });
            }
            else
            {
                // Otherwise opens the feed on its payment section instead of going back.
                ShowViewModel<FeedViewModel>(
                    new
                    {
                        messageId = 2,
                        menuReference = "Payment",
                        hasSearchStr = false
                    });
            }

        }
        /// <summary>
        /// Because this is async void, the surrounding try/catch is the only place where failures
        /// during or after the await are handled.
        /// </summary>
        private async void DoCommitPayment()
        {
            try
            {
                // When CanSubmit is false, nothing happens: no indicator and no message.
                if (CanSubmit)
                {
                    ShowIndicator(StringResources.Loading);
                    // The phone is written into the order and is also passed as a separate
                    // argument to CreatePayment.
                    _createPayment.PaymentOrder.PayInstrumentCode = Phone;

                    var response = await _paymentContentProvider.CreatePayment(_createPayment, Phone);
                    // Hidden as soon as the call returns, before the result is inspected, so every
                    // branch below runs without the indicator.
                    HideIndicator();

                    if (response != null && response.Data != null && response.Data.HasError)
                    {
                        // Code "10" shows one alert for each form of bill items that is present,
                        // the multi-item one listing bill ids on separate lines. Dismissing an
                        // alert closes this view model, and the method returns.
                        if (response.Data.Error.Code.Equals("10"))
                        {
                            if (_createPayment.PaymentOrderItem != null)
                            {
                                ShowAlert(string.Format(StringResources.BillError_NoData, _createPayment.PaymentOrderItem.BillId),
                                    StringResources.Close, () => Close(this), StringResources.Error);
                            }

                            if (_createPayment.PaymentOrderItems != null)
                            {
                                ShowAlert(
                                    string.Format(StringResources.BillError_NoData,
                                        string.Join("\n",
                                            _createPayment.PaymentOrderItems.PaymentOrderItems
                                                .Select(x => x.BillId))),
                                    StringResources.Close, () => Close(this), StringResources.Error);
                            }

                            return;
                        }

                        // Code "3007" shows the server's message and returns; any other error code
                        // reaches the same kind of alert below.
                        if (response.Data.Error.Code.Equals("3007"))
                        {
                            ShowAlert(response.Data.Error.Message, StringResources.Close);
                            return;
                        }

                        ShowAlert(response.Data.Error.Message, StringResources.Close);
                    }
                    else if (CheckServiceResponse(response, DoCommitPayment, CommonStrings.ServiceNotAvailable_BillOptions))
                    {
                        // Reached only when CheckServiceResponse accepts the response; it gets
                        // this method as the retry action and a fallback message for an
                        // unavailable service.
                        ReportMetricaEvent(MetrikaEvents.MobilePaymentCreated, _billSource, "parameter");
                        // Tells the user an SMS was sent to the entered phone number, which is
                        // formatted into the resource string through F.
                        Mvx.Resolve<IUserDialogs>().Alert(StringResources.BillPhonePaySmsSended.F(Phone),
                            StringResources.Approving);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here with a trace of the stack. The indicator is hidden and
                // the user sees a message.
                MvxTrace.Trace(ex.StackTrace);
                HideIndicator();
                ShowAlert(CommonStrings.ServiceNotAvailable_BillOptions, StringResources.Close);
            }
        }
    }
}
