/*
 * Drives the screen where a user picks how to pay one bill or a batch of bills, and can optionally
 * type the amount to pay. Init stores the navigation parameters, and Activated then runs
 * LoadBillAndOptions, which checks for a profile address, builds a requisites dictionary, fetches
 * the bills and pay options, reacts to service error codes, and fills Bill or Bills and
 * PayMethodsDictionary. Each ManualAmount edit is checked against the first amount line's limits,
 * and a timer then calls ParseAmount to refetch the options with commissions for the new amount.
 * Selecting an option packs the bills into a PaymentCreateParameter, serializes it, and opens a
 * phone or web payment screen chosen by the option's group code. A requisites error opens a
 * separate screen; a messenger token and the event that screen sends back let Activated decide
 * whether to reload or close.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Bill;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Payment.Parameters;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.ContentProviders;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels
{
    public class BillViewModel : BusyCapableViewModel
    {
        private readonly IPaymentContentProvider _paymentContentProvider;
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly IMvxMessenger _messenger;

        /// <summary>
        /// Services are injected here; no data is requested until Init and Activated run.
        /// </summary>
        public BillViewModel(IPaymentContentProvider paymentContentProvider, IProfileContentProvider profileContentProvider, IMvxMessenger messenger)
        {
            _paymentContentProvider = paymentContentProvider;
            _profileContentProvider = profileContentProvider;
            _messenger = messenger;
        }

        /// <summary>
        /// _bill holds a single-bill result and bills holds a multi-bill result. Most members check
        /// Bill first and fall back to Bills, so when both are set the single bill wins in payment
        /// building, while HasDiscount and HasFeeDiscount let Bills decide.
        /// </summary>
        private BillDetails _bill;
        private List<PayOption> _payMethods;
        /// <summary>
        /// _payOptions keeps the last list given to PaymentOptions; it is read only to test whether
        /// any option carries a saved payment instrument.
        /// </summary>
        private List<PayOption> _payOptions;
        private MvxCommand _showWhyComissionCommand;
        private MvxCommand _showDutyFaqCommand;
        private MvxCommand<PayOption> _selectPayOptionCommand;
        private MvxCommand _emailChargePdfCommand;

        /// <summary>
        /// Debounce timer for ManualAmount: every edit cancels the pending one and starts another,
        /// and its tick calls ParseAmount.
        /// </summary>
        private Timer _paymentDelayTimer;
        private string _requisitedString;
        private string _manualAmount;
        private bool _isManualAmountValid = true;
        /// <summary>
        /// _amountParsed is the number from the last ManualAmount edit, kept even when invalid;
        /// after a failed parse it is zero, because TryParse writes its default into the out field.
        /// </summary>
        private decimal _amountParsed;
        private string _billSource;
        /// <summary>
        /// _ipshAttributes is a raw string passed through to single-bill payments;
        /// _ipshAttributesColl, set only by the second Init, goes with multi-bill payments.
        /// </summary>
        private string _ipshAttributes;
        private string _isFromForm;
        private string _uin;
        private string _serviceTargetId;
        /// <summary>
        /// _requisitActionToken is non-null only while the requisites screen opened for error codes
        /// 20, 21 or 22 is pending, and _requisitesEvent holds the payer data that screen sent
        /// back, if any. Activated reads the pair to either reload or close.
        /// </summary>
        private MvxSubscriptionToken _requisitActionToken;
        private BillRequisitesLoaded _requisitesEvent;
        private string _billId; //Код начислений
        /// <summary>
        /// _billIds is set only by the second Init and, when present, replaces the billIds
        /// requisite built from _billId.
        /// </summary>
        private string _billIds; //Коды начислений
        private List<BillDetails> bills;

        /// <summary>
        /// Reset to false each time the view loads.
        /// </summary>
        private bool _isChecked;
        private Dictionary<string, string> _ipshAttributesColl;

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        /// Options grouped by pay method group name and rebuilt by PaymentOptions; the setter
        /// raises nothing, so PaymentOptions announces the change itself.
        /// </summary>
        public Dictionary<string, List<PayOption>> PayMethodsDictionary { get; set; }

        #region Properties

        /// <summary>
        /// Setting Bills also refreshes the title and sum text, which both derive from this list.
        /// </summary>
        public List<BillDetails> Bills
        {
            get { return bills; }
            set
            {
                bills = value;
                RaisePropertyChanged(() => Bills);
                RaisePropertyChanged(() => BillsToPaySum);
                RaisePropertyChanged(() => BillsToPayTitle);
            }
        }

        /// <summary>
        /// Setting Bill notifies every property computed from its attributes, so bound views
        /// refresh together.
        /// </summary>
        public BillDetails Bill
        {
            get { return _bill; }
            set
            {
                _bill = value;
                RaisePropertyChanged(() => Bill);
                RaisePropertyChanged(() => HasDiscount);
                RaisePropertyChanged(() => HasFeeDiscount);
                RaisePropertyChanged(() => OriginalSum);
                RaisePropertyChanged(() => DiscountDateTime);
                RaisePropertyChanged(() => IsEditable);
            }
        }

        /// <summary>
        /// A discount needs all three attributes DiscountSize, DiscountDate and OriginalAmount on
        /// the same bill. When Bills is set, its result replaces the single-bill result, so with
        /// both set one qualifying entry in Bills is enough and the single bill is ignored.
        /// </summary>
        public bool HasDiscount
        {
            get
            {
                bool result = false;

                if (Bill != null)
                {
                    result = Bill?.Attributes?.Attributes != null
                             && Bill.Attributes.Attributes.Any(x => x.Name == "DiscountSize")
                             && Bill.Attributes.Attributes.Any(x => x.Name == "DiscountDate")
                             && Bill.Attributes.Attributes.Any(x => x.Name == "OriginalAmount");
                }

                if (Bills != null)
                {
                    result = Bills.Any(x => x?.Attributes?.Attributes != null &&
                                            x.Attributes.Attributes.Any(y => y.Name == "DiscountSize")
                                            && x.Attributes.Attributes.Any(y => y.Name == "DiscountDate")
                                            && x.Attributes.Attributes.Any(y => y.Name == "OriginalAmount"));
                }

                return result;
            }
        }

        /// <summary>
        /// True unless the DiscountDate value is exactly "0"; a missing attribute or a null Bill
        /// also gives true, because null differs from "0".
        /// </summary>
        public bool HasDiscountDate
        {
            get { return Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "DiscountDate")?.Value != "0"; }
        }

        /// <summary>
        /// A fee discount needs MultiplierSize and OriginalAmount on the same bill; as in
        /// HasDiscount, a non-null Bills overrides the single-bill result.
        /// </summary>
        public bool HasFeeDiscount
        {
            get
            {
                bool result = false;

                if (Bill != null)
                {
                    result = Bill?.Attributes?.Attributes != null
                             && Bill.Attributes.Attributes.Any(x => x.Name == "MultiplierSize")
                             && Bill.Attributes.Attributes.Any(x => x.Name == "OriginalAmount");
                }

                if (Bills != null)
                {
                    result = Bills.Any(x => x?.Attributes?.Attributes != null &&
                                            x.Attributes.Attributes.Any(y => y.Name == "MultiplierSize")
                                            && x.Attributes.Attributes.Any(y => y.Name == "OriginalAmount"));
                }

                return result;
            }
        }

        /// <summary>
        /// With a discount, returns the amount before it: the single bill's OriginalAmount if it
        /// parses under the current culture, otherwise the total of OriginalAmount over Bills. For
        /// example, Bills holding 500 and 300 give 800. Without a discount, or when neither path
        /// returns, it falls back to the same totals as Sum.
        /// </summary>
        public decimal OriginalSum
        {
            get
            {
                if (HasDiscount || HasFeeDiscount)
                {
                    decimal result;

                    result = default(decimal);
                    if (Bill != null)
                    {
                        // A single-bill value that does not parse falls through to Bills, or to
                        // Bill.Amount when Bills is null.
                        if (decimal.TryParse(Bill.Attributes.Attributes.FirstOrDefault(x => x.Name == "OriginalAmount")?.Value, out result))
                        {
                            return result;
                        }
                    }

                    if (Bills != null)
                    {
                        foreach (var bill in Bills)
                        {
                            decimal amount;
                            amount = default(decimal);
                            // Each bill's attribute chain is null-checked, so a bill with no
                            // attributes or an unparsable value adds zero to the total.
                            if (decimal.TryParse(bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "OriginalAmount")?.Value, out amount))
                            {
                                result += amount;
                            }
                        }
                        return result;
                    }
                }
                if (Bill != null)
                {
                    return Bill.Amount;
                }
                if (Bills != null)
                {
                    return Bills.Sum(x => x.Amount);
                }
                return decimal.Zero;
            }
        }

        /// <summary>
        /// The amount payable now: the single bill's Amount, else the total of Bills, else zero.
        /// </summary>
        public decimal Sum
        {
            get
            {
                if (Bill != null)
                {
                    return Bill.Amount;
                }
                if (Bills != null)
                {
                    return Bills.Sum(x => x.Amount);
                }
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Only the single-bill case is handled. The DiscountDate text must be year-month-day with
        /// dashes, otherwise the result is null.
        /// </summary>
        public DateTime? DiscountDateTime
        {
            get
            {
                if (HasDiscount && Bill != null)
                {
                    DateTime dateTime;
                    if (DateTime.TryParseExact(Bill.Attributes.Attributes.FirstOrDefault(x => x.Name == "DiscountDate").Value, "yyyy-MM-dd",
                        CultureInfo.CurrentUICulture, DateTimeStyles.None, out dateTime))
                    {
                        return dateTime;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Passes the bill count and three forms of the noun to TextHelper.GetDeclension so the
        /// title agrees with the count.
        /// </summary>
        public string BillsToPayTitle => $"К оплате {Bills.Count} {TextHelper.GetDeclension(Bills.Count, "задолженность", "задолженности", "задолженностей")}";

        /// <summary>
        /// Sum is converted to double for the formatting helper, and the ruble sign is appended.
        /// </summary>
        public string BillsToPaySum => $"{TextHelper.SumToStringFrendly((double)Sum, false)} ₽";

        /// <summary>
        /// Editability comes from the first amount line only; a bill with no amount lines is not
        /// editable.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                if (Bill?.BillSumm?.Amounts == null)
                {
                    return false;
                }
                return Bill.BillSumm.Amounts.FirstOrDefault()?.IsEditable ?? false;
            }
        }
        #endregion

        public List<PayOption> PayMethods
        {
            get { return _payMethods; }
            set
            {
                _payMethods = value;
                RaisePropertyChanged(() => PayMethods);
            }
        }

        #region Commands

        public override string PageTitle
        {
            get { return StringResources.PaymentMethod; }
        }

        /// <summary>
        /// The PDF button depends only on the billId navigation parameter, not on whether a bill
        /// has loaded.
        /// </summary>
        public bool GetPdfButtonVisible => !String.IsNullOrEmpty(_billId);

        public string ManualAmount
        {
            get { return _manualAmount; }
            set
            {
                if (_paymentDelayTimer != null)
                {
                    _paymentDelayTimer.Cancel();
                }
                // Commas become dots, so both separators parse under the invariant culture.
                // AllowDecimalPoint alone rejects signs, spaces and group separators, so "-5" or
                // "1 000" fail to parse.
                var tempStr = value.Replace(',', '.');
                bool success = decimal.TryParse(tempStr, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture,
                    out _amountParsed);
                if (success)
                {
                    // Limits come from the first amount line; a zero or missing limit means no
                    // bound, so max becomes decimal.MaxValue and min becomes 0.01.
                    var billSumm = _bill.BillSumm.Amounts.FirstOrDefault();
                    decimal maxAmount = billSumm?.AmountMax ?? decimal.Zero;
                    decimal minAmount = billSumm?.AmountMin ?? decimal.Zero;

                    decimal max = maxAmount > decimal.Zero ? maxAmount : decimal.MaxValue;
                    decimal min = minAmount > decimal.Zero ? minAmount : new decimal(0.01);

                    // This check only marks the amount invalid. The branches below still run and
                    // set the stored text, and an amount below the minimum stays invalid.
                    if (_amountParsed < min)
                    {
                        IsManualAmountValid = false;
                    }
                    // An amount over the maximum is replaced by the maximum itself: with AmountMax
                    // 1000, typing "1500,5" stores "1000" as the text and marks it invalid, while
                    // _amountParsed stays 1500.5.
                    if (_amountParsed > max)
                    {
                        _manualAmount = max.ToString()?.Replace(',', '.');
                        IsManualAmountValid = false;
                    }
                    else if (_amountParsed >= min)
                    {
                        _manualAmount = tempStr.Replace(',', '.');
                        IsManualAmountValid = true;
                    }
                    else
                    {
                        _manualAmount = tempStr.Replace(',', '.');
                        IsManualAmountValid = false;
                    }
                }
                else
                {
                    // Unparsable text is kept as typed, apart from commas turned into dots, so the
                    // user can go on editing it.
                    IsManualAmountValid = false;
                    _manualAmount = tempStr?.Replace(',', '.');
                }

                // Restarting the timer on every edit means the commission lookup in OnTimerTick
                // follows a pause in typing rather than each keystroke; the change notice that
                // follows reports the possibly clamped text.
                _paymentDelayTimer = new Timer(o => OnTimerTick(o), null, 1000, 1000, false);
                RaisePropertyChanged(() => ManualAmount);
            }
        }

        /// <summary>
        /// The last parsed number, which may be out of range; DoSelectPayOptionCommand checks
        /// IsManualAmountValid before using it.
        /// </summary>
        public decimal AmountParsed
        {
            get { return _amountParsed; }
        }

        public bool IsManualAmountValid
        {
            get { return _isManualAmountValid; }
            set
            {
                _isManualAmountValid = value;
                RaisePropertyChanged(() => IsManualAmountValid);
            }
        }

        /// <summary>
        /// Set only by the second Init overload.
        /// </summary>
        public bool IsFromStateFee { get; private set; }

        #region BillDetailsCommand
        private MvxCommand<BillDetails> _billDetailsCommand;

        /// <summary>
        /// Each command is created on first access and cached, so every binding gets the same
        /// instance.
        /// </summary>
        public ICommand BillDetailsCommand
        {
            get
            {
                _billDetailsCommand = _billDetailsCommand ?? new MvxCommand<BillDetails>(DoBillDetailsCommand);
                return _billDetailsCommand;
            }
        }

        public ICommand ShowWhyComissionCommand
        {
            get
            {
                _showWhyComissionCommand =
                    _showWhyComissionCommand ?? new MvxCommand(DoShowWhyComissionCommand);
                return _showWhyComissionCommand;
            }
        }

        public ICommand ShowDutyFaqCommand
        {
            get
            {
                _showDutyFaqCommand = _showDutyFaqCommand ?? new MvxCommand(DoShowDutyFaqCommand);
                return _showDutyFaqCommand;
            }
        }

        public ICommand SelectPayOptionCommand
        {
            get
            {
                _selectPayOptionCommand = _selectPayOptionCommand ?? new MvxCommand<PayOption>(DoSelectPayOptionCommand);
                return _selectPayOptionCommand;
            }
        }

        /// <summary>
        /// Opens the FAQ entry only when a fee discount applies; otherwise the command does
        /// nothing.
        /// </summary>
        private void DoShowDutyFaqCommand()
        {
            if (HasFeeDiscount)
            {
                ShowViewModel<SupportQuestionDetailsViewModel>(new
                {
                    code = HardFaqLinks.Discount30Payment
                });
            }
        }

        private void DoShowWhyComissionCommand()
        {
            // Shows the commission explanation HTML from the string resources, with a fixed title.
            ShowViewModel<HtmlDisplayViewModel>(new { htmlText = StringResources.WhyComission, title = "Комиссия" });
        }

        #endregion

        public ICommand EmailChargePdfCommand
        {
            get
            {
                _emailChargePdfCommand = _emailChargePdfCommand ?? new MvxCommand(DoEmailChargePdfCommand);
                return _emailChargePdfCommand;
            }
        }

        /// <summary>
        /// Builds the payment request for the chosen option and hands it, serialized, to the
        /// matching payment screen; it does not create the payment itself.
        /// </summary>
        private void DoSelectPayOptionCommand(PayOption option)
        {
            if (option == null)
            {
                return;
            }
            var jsoner = Mvx.Resolve<IMvxJsonConverter>();
            jsoner.SerializeObject(new List<PayOption> { option });
            jsoner.SerializeObject(option);

            // An invalid manual amount blocks the payment and shows an alert.
            if (!IsManualAmountValid)
            {
                Mvx.Resolve<IUserDialogs>().Alert("Введите корректную сумму для оплаты", null, StringResources.Close);
                return;
            }
            // A positive manual amount overwrites the first amount line of the single bill, so the
            // BillSumms built below carry the typed value; zero leaves the bill's own amounts.
            if (_amountParsed > decimal.Zero)
            {
                Bill.BillSumm.Amounts[0].Summ = _amountParsed;
            }

            PaymentCreateParameter param = new PaymentCreateParameter();

            param.PaymentOrder = new PaymentOrder();
            param.PaymentOrder.Hash = option.Hash;
            // The instrument code is sent only for a saved instrument that has a non-blank code.
            if ((option.PaymentInstrument != null) && !string.IsNullOrWhiteSpace(option.PaymentInstrument.Code))
            {
                param.PaymentOrder.PayInstrumentId = option.PaymentInstrument.Code;
            }
            param.PaymentOrder.PayMethodCode = option.PayMethod.Code;
            param.PaymentOrder.PaySystemCode = option.PaySystem.Code;
            // A zero fee is sent as null rather than 0.
            param.PaymentOrder.ExpectedFee = option.Fee != (decimal)0 ? option.Fee : (decimal?)null;

            // Bill takes precedence, and Bills is used only when no single bill is loaded. A
            // single bill becomes one item with all its amount lines and the raw attribute string.
            if (Bill != null)
            {
                param.PaymentOrderItem = new PaymentOrderItem();
                param.PaymentOrderItem.BillId = Bill.Id;
                param.PaymentOrderItem.BillSumms =
                    Bill.BillSumm.Amounts.Select(
                        sm => new BillSummParameter(sm.Summ, sm.SummId.ToString()))
                        .ToList();
                param.IpshAdditionalAttrs = _ipshAttributes;
            }
            else if (Bills != null && Bills.Any())
            {
                // Each bill becomes its own order item. The attribute dictionary from the second
                // Init applies to the whole batch, and the batch size is reported as a metric
                // event.
                param.PaymentOrderItems = new PaymentOrderItemsList();
                param.PaymentOrderItems.PaymentOrderItems = new List<PaymentOrderItem>();
                foreach (var bill in Bills)
                {
                    var orderItem = new PaymentOrderItem();
                    orderItem.BillId = bill.Id;
                    orderItem.BillSumms =
                        bill.BillSumm.Amounts.Select(sm => new BillSummParameter(sm.Summ, sm.SummId.ToString()))
                            .ToList();
                    param.PaymentOrderItems.PaymentOrderItems.Add(orderItem);
                }
                param.ItemIpshAdditionalAttrs = _ipshAttributesColl;
                ReportMetricaEvent(MetrikaEvents.CreateMultipayment, Bills.Count().ToString(), _billSource);
            }

            // The request is serialized once and passed as text to the next screen. The web
            // payment parameters add hasFeeDiscount and serviceTargetId to what the phone screen
            // gets.
            var serialized = jsoner.SerializeObject(param);
            var chargeForService = new { billSource = _billSource, hasDiscount = HasDiscount, isFromForm = _isFromForm, createPaymentRequestSerialized = serialized };

            var createEmptPayment = new { billSource = _billSource, hasDiscount = HasDiscount, hasFeeDiscount = HasFeeDiscount, isFromForm = _isFromForm, serviceTargetId = _serviceTargetId, createPaymentRequestSerialized = serialized };

            // Routing is by the option's group code; a code not listed opens nothing and the user
            // stays on this screen.
            switch (option.PayMethodGroup.Code)
            {
                case "MPHONE":
                case "MOBTEL":
                    ShowViewModel<BillPhonePaymentViewModel>(chargeForService);
                    break;

                case "BANK_CARD":
                case "QIWI":
                case "CARD":
                case "EMONEY":
                case "webmoney":
                case "CONTACTLESS":
                    ShowViewModel<BillWebPaymentViewModel>(createEmptPayment);
                    break;
            }
        }

        /// <summary>
        /// Passes the whole bill as JSON text for BillShortInfoViewModel; a null bill does nothing.
        /// </summary>
        private void DoBillDetailsCommand(BillDetails bill)
        {
            if (bill != null)
            {
                ShowViewModel<BillShortInfoViewModel>(new { serializedBill = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(bill) });
            }
        }

        #endregion

        /// <summary>
        /// On Android the storage permission is checked first with EmailFile passed as the
        /// callback; other platforms email the file straight away.
        /// </summary>
        private async void DoEmailChargePdfCommand()
        {
            if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid)
            {
                await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage, EmailFile);
            }
            else
                EmailFile();
        }

        /// <summary>
        /// GetChargePdf returns null when the host is unreachable or the response fails its check,
        /// and then nothing is emailed.
        /// </summary>
        private async void EmailFile()
        {
            var file = await GetChargePdf();
            if (file != null)
            {
                await Mvx.Resolve<IFileOperationsPlugin>().EmailFile(file);
            }
        }

        /// <summary>
        /// Cancels the timer so the lookup runs once per pause, then refetches the commissions for
        /// the new amount.
        /// </summary>
        private async void OnTimerTick(object obj)
        {
            if (_paymentDelayTimer != null)
            {
                _paymentDelayTimer.Cancel();
            }
            ParseAmount();
        }

        /// <summary>
        /// First Init overload: it carries orderId and fromQr, which LoadBillAndOptions uses, but
        /// not billIds, the serialized attributes or the state-fee flag.
        /// </summary>
        public void Init(
            string uin,
            string billSource,
            string isFromForm,
            string ipshAttributes,
            string serviceTargetId,
            string requisitesString,
            string billId,
            string orderId,
            bool fromQr)
        {
            _billId = billId;
            _uin = uin;
            _billSource = billSource;
            _isFromForm = isFromForm;
            _ipshAttributes = ipshAttributes;
            _serviceTargetId = serviceTargetId;
            _requisitedString = requisitesString;
            _orderId = orderId;
            _fromQr = fromQr;
        }

        public override async void Activated()
        {
            base.Activated();
            // A non-null token means the requisites screen was opened during the last load. If no
            // requisites came back, this screen closes after a short delay. Otherwise the
            // subscription is dropped, and because OnRequisitesEntered cleared Bill, the load
            // below runs again with the payer data when Bills is also null.
            if (_requisitActionToken != null)
            {
                if (_requisitesEvent == null)
                {
                    _requisitActionToken = null;
                    await Task.Delay(100);
                    Close(this);
                    return;
                }
                _messenger.Unsubscribe<BillRequisitesLoaded>(_requisitActionToken);
                _requisitActionToken = null;
            }
            if (Bill == null && Bills == null)
            {
                await LoadBillAndOptions();
            }
        }

        /// <summary>
        /// Fetches commissions for the first amount line's SummId, the parsed amount and the bill
        /// id, and rebuilds the options on success; an error response leaves the current options.
        /// If no single bill is loaded afterwards, a full load runs.
        /// </summary>
        public async void ParseAmount()
        {
            if (IsManualAmountValid)
            {
                ShowIndicator();
                var responseCommissions =
                    await
                        _paymentContentProvider.GetPaymentCommissions(_bill.BillSumm.Amounts.FirstOrDefault()?.SummId,
                            _amountParsed, _bill.Id);

                HideIndicator();
                if (responseCommissions?.Data != null && !responseCommissions.HasError)
                {
                    PaymentOptions(responseCommissions?.Data?.PayOptions);
                }
            }
            if (Bill == null)
            {
                await LoadBillAndOptions();
            }
        }

        /// <summary>
        /// Receives payer data from the requisites screen on the main thread; clearing Bill and
        /// IsDataLoaded lets Activated reload instead of showing the old result.
        /// </summary>
        private void OnRequisitesEntered(BillRequisitesLoaded ev)
        {
            _requisitesEvent = ev;
            Bill = null;
            IsDataLoaded = false;
        }

        /// <summary>
        /// Loads the bill or bills and the pay options. This needs an VALNOZO id and at least one
        /// profile address; with no addresses the user is offered a way to the profile instead.
        /// </summary>
        private async Task LoadBillAndOptions()
        {
            ShowIndicator(StringResources.Loading);
            // Activated is passed as the callback to the reachability and response checks here.
            if (CheckHostReachability(Activated))
            {
                string valnozoId = Helpers.Settings.ValnozoOid;
                if (valnozoId.HasValue())
                {
                    var addresses = await _profileContentProvider.GetAddresses(valnozoId);
                    if (CheckServiceResponse(addresses, Activated, true))
                    {
                        if (addresses.Data.Elements.Any())
                        {

                            // Requisites start from the query-string parameter; a parse failure is
                            // reported as a metric and loading goes on with an empty dictionary.
                            Dictionary<string, string> _requisits = new Dictionary<string, string>();
                            if (_requisitedString.HasValue())
                            {
                                try
                                {
                                    _requisits = _requisitedString.ParseQueryString();
                                }
                                catch (Exception)
                                {
                                    ReportMetricaEvent(MetrikaEvents.BillPayments, MetrikaEvents.Params.RequisitesError, MetrikaEvents.Params.Requisites);
                                    Mvx.Trace("Unable to parse requisites string");
                                }
                            }
                            // billId and uin are alternatives, with billId checked first. _billIds
                            // below replaces billIds, and the one fixed bill source adds the ORDER
                            // sender type.
                            if (_billId.HasValue())
                            {
                                _requisits["billIds"] = _billId;
                            }
                            else if (_uin.HasValue())
                            {
                                _requisits["billNumber"] = _uin;
                            }
                            if (_billSource?.Equals("Госпошлина") ?? false)
                            {
                                _requisits["senderTypeCode"] = "ORDER";
                            }
                            if (_billIds.HasValue())
                            {
                                _requisits["billIds"] = _billIds;
                            }
                            // Payer data from the requisites screen is used once and then cleared.
                            // PayerIdNum is IdNum followed by Value, so IdNum "A" and Value "123"
                            // give "A123".
                            if (_requisitesEvent != null)
                            {
                                _requisits["PayerIdType"] = _requisitesEvent.IdNum;
                                _requisits["PayerIdNum"] = _requisitesEvent.IdNum + _requisitesEvent.Value;
                                _requisitesEvent = null;
                            }

                            // An orderId that is missing or not a whole number is sent as null.
                            long? orderId = long.TryParse(_orderId, out long result) ? result : (long?)null;
                            var response = await _paymentContentProvider.BillByParams(_requisits, orderId);
                            string errorMessage = CommonStrings.ServiceNotAvailable_BillOptions;

                            #region Проверка ошибок

                            // errorCode and SupplierFullName are read from the returned bill's
                            // attributes. Error "01" with an unsupported supplier shows an alert
                            // that names the supplier when the name is not empty; the alert does
                            // not stop the rest of the method.
                            string errorCodeStr = response.Data?.Bill?.Attributes?.Attributes
                                .FirstOrDefault(x => x.Name == "errorCode")?.Value;

                            string supplierName = response.Data?.Bill?.Attributes?.Attributes
                                .FirstOrDefault(x => x.Name == "SupplierFullName")?.Value;

                            if (errorCodeStr != null && errorCodeStr == "01" && response.Data.IsSupplierNotSupported)
                            {
                                ShowAlert(response.Data.Bill.Attributes.Attributes.Any(x => x.Name == "SupplierFullName") && !string.IsNullOrEmpty(supplierName)
                                    ? string.Format(StringResources.GibddFineDetails_IsRequisitesIsNotCorrectError_001, supplierName)
                                    : StringResources.GibddFineDetails_IsRequisitesIsNotCorrectEror_001, StringResources.Close, () => Close(this), StringResources.UINUnableToPayError);
                            }

                            // Service error codes either replace the generic message passed to
                            // CheckServiceResponse below (6000, 2 and 802) or act at once: 26
                            // reports a metric and closes through an alert, 20 to 22 open the
                            // requisites screen and subscribe for its result, and 30 shows the
                            // cancelled-bill alert.
                            if (response.HasError)
                            {
                                switch (response.Data?.Error?.Code)
                                {
                                    case "6000":
                                        errorMessage = CommonStrings.ServiceNotAvailable_BillOptions_6000;
                                        break;

                                    case "26":
                                        // QR entry and manual entry report the requisites error
                                        // under different metric events.
                                        if (_fromQr)
                                        {
                                            ReportMetricaEvent(MetrikaEvents.QrCode, new MetricaParameter
                                            {
                                                Parameters =
                                                {
                                                    {MetrikaEvents.Params.Param, MetrikaEvents.Params.RequisitesError}
                                                }
                                            });
                                        }
                                        else
                                        {
                                            ReportMetricaEvent(MetrikaEvents.BillPayments, MetrikaEvents.Params.RequisitesError, MetrikaEvents.Params.Requisites);
                                        }
                                        ShowAlert(CommonStrings.ServiceNotAvailable_BillOptions_26, StringResources.Close,
                                            () => Close(this),
                                            CommonStrings.ServiceNotAvailable_BillOptions_26_title);
                                        break;

                                    case "2":
                                    case "802":
                                        errorMessage = CommonStrings.ServiceNotAvailable_BillOptions_2;
                                        break;

                                    case "20":
                                    case "21":
                                    case "22":
                                        ShowViewModel<BillRequisitesViewModel>(new { code = response.Data?.Error?.Code });
                                        // The token marks the pending requisites screen for
                                        // Activated; the result is delivered on the main thread.
                                        _requisitActionToken = _messenger.SubscribeOnMainThread<BillRequisitesLoaded>(OnRequisitesEntered);
                                        break;

                                    case "30":
                                        // The UIN in the message comes from the navigation value
                                        // first, then from the bill's number; if it is empty, the
                                        // number prefix is left out of the text.
                                        var uin = _uin ?? response.Data.Bill?.BillNumber;
                                        ShowAlert(string.Format(StringResources.UINCancelledError, string.IsNullOrEmpty(uin) ? string.Empty : $"№{uin} "),
                                            StringResources.Close,
                                            () => Close(this),
                                            StringResources.UINUnableToPayError);

                                        break;
                                }
                            }

                            #endregion Проверка ошибок

                            // The data is used only if the response check passes with the chosen
                            // message.
                            if (CheckServiceResponse(response, Activated, errorMessage))
                            {
                                if (response.Data != null)
                                {
                                    if (response.Data.Bill != null)
                                    {
                                        Bill = response.Data.Bill;
                                    }
                                    if (response.Data.Bills != null && response.Data.Bills.Any())
                                    {
                                        Bills = response.Data.Bills;
                                    }

                                    // Results are shown only when the single bill has at least one
                                    // amount line, or every bill in Bills does.
                                    if ((Bill?.BillSumm?.Amounts?.Any() ?? false) ||
                                        (Bills?.All(x => x.BillSumm.Amounts.Any()) ?? false))
                                    {
                                        // A response can carry an error and still hold a usable
                                        // bill; such errors other than 3004 are shown as a warning
                                        // and loading goes on.
                                        if (response.HasError && response.Data.Error != null && response.Data.Error.Code != "3004")
                                        {
                                            OnWarning(response.Data.Error.Message, null, "");
                                        }
                                        if (Bill != null)
                                        {
                                            // A bill marked isGibddOldBill "true" gets no pay
                                            // options: a confirm dialog either switches to the
                                            // FSSP debts list or closes this screen. The method
                                            // then returns before AlreadyPaid and PaymentOptions
                                            // run.
                                            if (Bill.Attributes.Attributes.Any(x => x?.Name == "isGibddOldBill"))
                                            {
                                                if (Bill.Attributes.Attributes.FirstOrDefault(x => x?.Name == "isGibddOldBill")?.Value == "true")
                                                {
                                                    Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
                                                    {
                                                        Title = StringResources.Expired_Statute_Title,
                                                        Message = StringResources.Expired_Statute_Discription,
                                                        OkText = StringResources.Verify,
                                                        CancelText = StringResources.Cancel,
                                                        OnAction = c =>
                                                        {
                                                            if (c)
                                                            {
                                                                // On Android and iOS the filter is saved in settings
                                                                // and navigation goes back to an existing
                                                                // DebtsViewModel; other platforms open a new one
                                                                // with the filter passed in.
                                                                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid || Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS)
                                                                {
                                                                    Helpers.Settings.ChangeDebtsFilter = DebtType.Fssp;

                                                                    ChangePresentation(new BackNavigationHint { ViewModelTypes = new List<System.Type> { typeof(DebtsViewModel) } });
                                                                    return;
                                                                }
                                                                else
                                                                {
                                                                    ShowViewModel<DebtsViewModel>(new { pagerItem = 12, traffiOperator = DebtType.Fssp.ToString(), authorized = false });
                                                                    return;
                                                                }
                                                            }
                                                            Close(this);
                                                        }
                                                    });
                                                    DataLoaded();
                                                    HideIndicator();
                                                    return;
                                                }
                                            }
                                        }
                                        AlreadyPaid();
                                        PaymentOptions(response?.Data?.PayOptions);
                                    }
                                }
                                // DataLoaded runs whenever the response check passed, even when no
                                // amount lines were found.
                                DataLoaded();
                            }
                        }
                        else
                        {
                            // IsVisible is set first because ShowAddressConfirm shows its dialog
                            // only while it is true.
                            IsVisible = true;
                            ShowAddressConfirm();
                        }
                    }
                }
            }
            // Every path except the expired-bill return hides the indicator here; that return
            // hides it itself.
            HideIndicator();
        }

        /// <summary>
        /// Opens the feed on page index 2 with the Payment tag.
        /// </summary>
        public void DoShowPaymentsCommand()
        {
            ShowViewModel<FeedViewModel>(new { InitPageIndex = 2, tag = "Payment" });
        }

        /// <summary>
        /// For ZENDATRA and FSSP services only, this shows the already-paid popup when payments total at
        /// least BillTotalAmount. For example, 300 plus 700 paid against a total of 1000 triggers
        /// it.
        /// </summary>
        private void AlreadyPaid()
        {
            // Needs both a PaidIds payment list and a service code starting with ZENDATRA or FSSP;
            // a missing or unparsable BillTotalAmount, read with the invariant culture, shows
            // nothing.
            if (Bill?.PaidIds?.Pamyments != null && (Bill.Service.Code.StartsWith("ZENDATRA") || Bill.Service.Code.StartsWith("FSSP")))
            {
                var paid = Bill?.PaidIds?.Pamyments?.Sum(x => x.Amount);
                double billtotal;
                if (double.TryParse(Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "BillTotalAmount")?.Value,
                    NumberStyles.Any, CultureInfo.InvariantCulture, out billtotal))
                {
                    if (paid >= billtotal)
                    {
                        HiddenKeyboard = true;
                        AlreadyPaidPopUp?.Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// AlreadyPaidPopUp is invoked only when assigned; HiddenKeyboard is set to true just
        /// before it.
        /// </summary>
        public Action AlreadyPaidPopUp;
        public bool HiddenKeyboard;
        private string _orderId;
        private bool _fromQr;

        public void PaymentOptions(List<PayOption> payOptions)
        {
            // A null list leaves the previous options in place. PayMethods keeps the list in the
            // service's order, while the dictionary is filled in sorted order.
            if (payOptions != null)
            {
                _payOptions = payOptions;
                PayMethods = payOptions;

                PayMethodsDictionary = new Dictionary<string, List<PayOption>>();
                // Options are sorted by group rank, then options with a saved instrument come
                // before those without, because false sorts before true.
                foreach (var option in
                    payOptions.OrderBy(o => PaymentGroupCodeToInt(o.PayMethodGroup))
                        .ThenBy(x => x.PaymentInstrument == null))
                {
                    // Grouping uses the group's Name, while the rank uses its Code and the naming
                    // below uses the pay method's Code.
                    var key = option.PayMethodGroup.Name;
                    if (option.PayMethod.Code == "BANK_CARD")
                    {
                        if (option.CardInfo != null)
                        {
                            switch (option.CardInfo.CardTypeCode)
                            {
                                case "VISA":
                                    option.PayMethodFriendlyName = StringResources.PayOptionToCardName_Visa;
                                    break;
                                case "MC":
                                    option.PayMethodFriendlyName = StringResources.PayOptionToCardName_MC;
                                    break;
                                case "MIR":
                                    option.PayMethodFriendlyName = StringResources.BillOptions_Mir;
                                    break;
                                default:
                                    option.PayMethodFriendlyName = option.CardInfo.CardTypeCode;
                                    break;
                            }
                        }
                        else
                        {
                            // Without card info, a saved card shows its instrument name; an
                            // unsaved card is labelled as another card when any option has a saved
                            // instrument, otherwise as a plain card.
                            option.PayMethodFriendlyName = option.PaymentInstrument != null
                                ? option.PaymentInstrument.Name
                                : (_payOptions.Any(x => x.PaymentInstrument != null)
                                    ? StringResources.PayAnotherCard
                                    : StringResources.PayCard);
                        }
                    }
                    else if (option.PayMethod.Code == "MOBTEL")
                    {
                        option.PayMethodFriendlyName = option.PaySystem != null ? option.PaySystem.Name : "Мобильный телефон";
                    }
                    else if (option.PayMethod.Code == "APPLE_PAY" || option.PayMethod.Code == "CONTACTLESS" || option.PayMethod.Code == "ApplePay_mobi")
                    {
                        // Contactless and Apple Pay options are left out of the dictionary when
                        // the feature is unavailable, but they stay in PayMethods.
                        if (Mvx.Resolve<IPermissionPlugin>().IsFeatureAvailable(MobilePaymentSystemType.ApplePay))
                        {
                            option.PayMethodFriendlyName = option.PayMethod.Name.HasValue() ? option.PayMethod.Name : "ApplePay";
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        option.PayMethodFriendlyName = option.PayMethod.Name;
                    }

                    if (PayMethodsDictionary.ContainsKey(key))
                    {
                        PayMethodsDictionary[key].Add(option);
                    }
                    else
                    {
                        PayMethodsDictionary.Add(key, new List<PayOption> { option });
                    }
                }
                // The dictionary property has a plain setter, so the change is announced here.
                RaisePropertyChanged(() => PayMethodsDictionary);
            }
        }

        // Some dirty hack, to sort payOptions in certain order
        private static int PaymentGroupCodeToInt(BaseDirectory entity)
        {
            // Lower values sort first. Unknown codes get 4 and come after every listed group,
            // while a null group gets 3 and sorts with the e-money group.
            if (entity != null)
                switch (entity.Code)
                {
                    case "CONTACTLESS":
                        return 0;

                    case "CARD":
                    case "BANK_CARD":
                        return 1;

                    case "MOBTEL":
                    case "MPHONE":
                        return 2;

                    case "EMONEY":
                    case "webmoney":
                    case "QIWI":
                        return 3;

                    default:
                        return 4;
                }
            return 3;
        }

        /// <summary>
        /// Confirming opens the contacts profile screen and cancelling closes this one. The dialog
        /// is posted to the main thread and is skipped when IsVisible is false.
        /// </summary>
        private void ShowAddressConfirm()
        {
            var config = new ConfirmConfig
            {
                Message = StringResources.BillRegistrationAddressError,
                CancelText = StringResources.Cancel,
                OkText = StringResources.Profile,
                OnAction = (isConfirmed) =>
                {
                    if (isConfirmed)
                    {
                        ShowViewModel<ContactsViewModel>();
                    }
                    else
                    {
                        Close(this);
                    }
                }
            };
            if (IsVisible)
            {
                Dispatcher.RequestMainThreadAction(() => Mvx.Resolve<IUserDialogs>().Confirm(config));
            }
        }

        /// <summary>
        /// Requests the PDF for the loaded Bill's id, with DoEmailChargePdfCommand passed as the
        /// reachability callback; null is returned when the host check or the response check fails.
        /// </summary>
        public async Task<File> GetChargePdf()
        {
            IsVisible = true;//для того, чтобы проверка ошибки интернета была на экране
            if (CheckHostReachability(DoEmailChargePdfCommand))
            {
                ShowIndicator();
                var pdfResponse = await _paymentContentProvider.GetChargePdf(Bill.Id);
                HideIndicator();
                string name = Bill.BillName;
                // The extension check is ordinal and case-sensitive: "Charge" becomes
                // "Charge.pdf", and "Charge.PDF" becomes "Charge.PDF.pdf".
                if (!name.EndsWith(".pdf", StringComparison.Ordinal))
                {
                    name += ".pdf";
                }
                if (CheckServiceResponse(pdfResponse))
                {
                    // The body arrives as base64 and is decoded into bytes here.
                    return new File
                    {
                        Body = Convert.FromBase64String(pdfResponse.Data.Data.DataBase64),
                        Mnemonic = "application/pdf",
                        Name = name
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Second Init overload: it adds billIds, a JSON dictionary of batch attributes and the
        /// state-fee flag, but not orderId or fromQr.
        /// </summary>
        public void Init(
       string uin,
       string billSource,
       string isFromForm,
       string ipshAttributes,
       string serviceTargetId,
       string requisitesString,
       string billId,
       string billIds,
       string serializedIpshAttrs,
       bool isFromStateFee = false)
        {
            _billId = billId;
            _billIds = billIds;
            _uin = uin;
            _billSource = billSource;
            _isFromForm = isFromForm;
            _ipshAttributes = ipshAttributes;
            // The attribute dictionary is deserialized only when text is present; otherwise
            // _ipshAttributesColl keeps its earlier value.
            if (serializedIpshAttrs.HasValue())
            {
                var jsoner = Mvx.Resolve<IMvxJsonConverter>();
                _ipshAttributesColl = jsoner.DeserializeObject<Dictionary<string, string>>(serializedIpshAttrs);
            }
            _serviceTargetId = serviceTargetId;
            _requisitedString = requisitesString;
            IsFromStateFee = isFromStateFee;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            IsChecked = false;
        }

        /// <summary>
        /// Navigation parameters; property names are the Init parameter names.
        /// </summary>
        public class Input
        {
            /// <summary>
            /// Carries only these four values, and isFromStateFee defaults to false.
            /// </summary>
            public Input(string uin, string billSource, string billId, bool isFromStateFee = false)
            {
                this.uin = uin;
                this.billSource = billSource;
                this.billId = billId;
                this.isFromStateFee = isFromStateFee;
            }

            public string uin { get; }

            public string billSource { get; }

            public string billId { get; }

            public bool isFromStateFee { get; }
        }
    }
}
