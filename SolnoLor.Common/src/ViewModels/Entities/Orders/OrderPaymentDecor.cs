/*
 * Wraps one order fee (OrderPayment) as bindable state for an order's details screen.
 * LoadPaymentInfo is the entry point: for a paid fee it fetches payment details from the feed
 * provider, and for an unpaid one it requests the bill by its UIN from the payment provider. It
 * then maps the response into Payment or Bill, or into an issue type with header and body texts.
 * Amount, OriginalSum, HasFeeDiscount and PayButtonText are computed from Bill and Payment, so
 * those setters raise notifications for them. Commands then act on the stored issue type and paid
 * state, opening payment details, the bill, a department, support or the FAQ, and reporting
 * analytics events.
 */
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Orders;
using SolnoLor.Entities.Payment;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SolnoLor.Common.Helpers;
using Settings = SolnoLor.Common.Helpers.Settings;

namespace SolnoLor.Common.ViewModels.Entities.Orders
{
    /// <summary>
    ///     Обертка над пошлиной, содержащая деталей об платеже с услуги
    /// </summary>
    public class OrderPaymentDecor : MvxNavigatingObject
    {
        #region Fileds

        /// <summary>
        /// Parent order view model; its OrderId, ReestId, StateStructureName and Entity feed the
        /// bill request, navigation and error texts.
        /// </summary>
        private OrderEntityViewModel _orderDetails;
        private OrderPayment _orderPayment;

        private BillDetails _bill;
        private SolnoLor.Entities.Payment.Payment _payment;
        private readonly IFeedContentProvider _feedContentProvider;
        private readonly IPaymentContentProvider _paymentContentProvider;

        private MvxCommand _currentFeeIssueCommand;
        private MvxCommand _selectOrderPaymentCommand;
        private MvxCommand _showDutyFaqCommand;

        /// <summary>
        /// Backing field for the read-only FeeIssueType; code writes it directly and then raises
        /// the change notification itself. It starts as None.
        /// </summary>
        private FeeIssueType _feeIssueType;
        private string _feeIssueHeader;
        private string _feeIssueBody;
        private string _feeStatus;
        /// <summary>
        /// Order id passed to the constructor; it is read only when navigating to the bill, while
        /// the bill request in LoadPaymentInfo uses OrderDetails.OrderId instead.
        /// </summary>
        private long _orderId;
        private bool _hasFeeIssue;
        private bool _isFeePaid;
        private bool _isLoading;
        private bool _isPaidButtonVisible;
        private bool _isLast;
        /// <summary>
        /// Resolved from the IoC container in the field initializer, which runs before the
        /// constructor body, so the service must be registered before any instance is built.
        /// </summary>
        readonly IMetrica _metrica = Mvx.Resolve<IMetrica>();
        #endregion

        /// <summary>
        /// Resolves both content providers from the IoC container; nothing is loaded until
        /// LoadPaymentInfo is awaited.
        /// </summary>
        public OrderPaymentDecor(OrderPayment orderPayment, OrderEntityViewModel orderDetails, long orderId)
        {
            // Bill and Payment stay null after construction, so Amount and OriginalSum read 0 and
            // PayButtonText is empty until a load succeeds.
            _orderPayment = orderPayment;
            _orderDetails = orderDetails;
            _orderId = orderId;
            _feedContentProvider = Mvx.Resolve<IFeedContentProvider>();
            _paymentContentProvider = Mvx.Resolve<IPaymentContentProvider>();
            _feeIssueType = FeeIssueType.None;
        }

        #region Properties

        /// <summary>
        ///     Собственно пошлина.
        /// </summary>
        public OrderPayment OrderPaymentEntity
        {
            get { return _orderPayment; }
            set
            {
                if (Equals(value, _orderPayment)) return;
                _orderPayment = value;
                RaisePropertyChanged(() => OrderPaymentEntity);
            }
        }

        /// <summary>
        /// Загружается ли инфо по платежу/начислению
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (value == _isLoading) return;
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        ///     Возникли ли проблемы при загрузке деталей об начислении \ платеже - HasFeeIssue.
        /// </summary>
        public bool HasFeeIssue
        {
            get { return _hasFeeIssue; }
            set
            {
                // Unlike IsLoading, this and the other issue setters raise the notification even
                // when the value is unchanged.
                _hasFeeIssue = value;
                RaisePropertyChanged(() => HasFeeIssue);
            }
        }

        /// <summary>
        ///     Хэдер сообщения - FeeIssueHeader.
        /// </summary>
        public string FeeIssueHeader
        {
            get { return _feeIssueHeader; }
            set
            {
                _feeIssueHeader = value;
                RaisePropertyChanged(() => FeeIssueHeader);
            }
        }

        /// <summary>
        ///     Текст сообщения об ошибке получения детальной информации о начислении \ платеже пошлины - FeeIssueBody.
        /// </summary>
        public string FeeIssueBody
        {
            get { return _feeIssueBody; }
            set
            {
                _feeIssueBody = value;
                RaisePropertyChanged(() => FeeIssueBody);
            }
        }

        /// <summary>
        ///     Информация о транзакции свзернная с пошлиной для отображения.
        /// </summary>
        public BillDetails Bill
        {
            get { return _bill; }
            set
            {
                // Setting Bill also notifies every property computed from it, so bindings for
                // discount, original sum, amount and button text refresh together.
                _bill = value;
                RaisePropertyChanged(() => Bill);
                RaisePropertyChanged(() => HasFeeDiscount);
                RaisePropertyChanged(() => OriginalSum);
                RaisePropertyChanged(() => Amount);
                RaisePropertyChanged(() => PayButtonText);
            }
        }

        /// <summary>
        ///     Детализированная информация по платежу свернутая с пошлиной для отображения.
        /// </summary>
        public SolnoLor.Entities.Payment.Payment Payment
        {
            get { return _payment; }
            set
            {
                // PayButtonText is not notified here because it reads only Bill.
                _payment = value;
                RaisePropertyChanged(() => Payment);
                RaisePropertyChanged(() => HasFeeDiscount);
                RaisePropertyChanged(() => OriginalSum);
                RaisePropertyChanged(() => Amount);
            }
        }

        /// <summary>
        /// Formats Bill.Amount with the current culture into the pay button caption; it is empty
        /// while no bill is loaded, including for paid fees that only have a Payment.
        /// </summary>
        public string PayButtonText
        {
            get
            {
                if (Bill != null)
                {
                    return $"Оплатите {Bill.Amount} ₽";
                }

                return string.Empty;
            }
        }

        /// <summary>
        ///     Содержит инфо об ошибки получения информации о пошлине.
        /// </summary>
        public FeeIssueType FeeIssueType
        {
            // There is no setter: LoadPaymentInfo changes _feeIssueType and raises the
            // notification manually.
            get { return _feeIssueType; }
        }

        /// <summary>
        /// Изначальная сумма начисления, без учета скидки.
        /// </summary>
        public decimal OriginalSum
        {
            get
            {
                // Without a discount, the original sum equals the bill amount. With one, the
                // payment's OriginalAmount string wins over the bill attribute of the same name.
                // For example, with Payment null and a bill attribute OriginalAmount of 1500, the
                // result is 1500. Unparsable values fall through to Bill.Amount, or to 0 without a
                // bill.
                if (HasFeeDiscount)
                {
                    decimal buff;

                    if (_payment != null && decimal.TryParse(_payment.OriginalAmount, out buff))
                    {
                        return buff;
                    }

                    if (decimal.TryParse(Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "OriginalAmount")?.Value, out buff))
                    {
                        return buff;
                    }
                }

                return Bill?.Amount ?? 0;
            }
        }

        /// <summary>
        ///     Сумма пошлины. Если есть детализированная информация об платеже, то она в приоритете.
        /// </summary>
        public decimal Amount
        {
            get
            {
                // Payment takes priority. When both are set, the payment's float Amount is
                // returned converted to decimal, so the value carries float precision.
                if (_payment != null)
                {
                    return (decimal)_payment.Amount;
                }

                if (_bill != null)
                {
                    return _bill.Amount;
                }

                return 0;
            }

            // Writes the same value into whichever of Payment and Bill exist, so either source
            // reads it back; the float conversion can round the payment's copy.
            set
            {
                if (_payment != null)
                {
                    _payment.Amount = (float)value;
                }

                if (_bill != null)
                {
                    _bill.Amount = value;
                }

                RaisePropertyChanged(() => Amount);
            }
        }

        /// <summary>
        /// Есть ли скидка для этой пошлины на основании наличия параметров
        /// `MultiplierSize` и `OriginalAmount` из api заказов, что мы трактуем как 
        /// индикатор для применения скидки (у пошлин с заказа есть такая скидка с флагом)
        /// </summary>
        public bool HasFeeDiscount
        {
            get
            {
                // A bill counts as discounted when both attributes are present, whatever their
                // values; otherwise the payment's own flag decides.
                if ((Bill?.Attributes?.Attributes != null) && 
                    Bill.Attributes.Attributes.Any(x => x.Name == "MultiplierSize") &&
                    Bill.Attributes.Attributes.Any(x => x.Name == "OriginalAmount"))
                {
                    return true;
                }

                // Для параметров используемых при отображении скидки детальной информации из api платежей
                return (Payment != null && Payment.HasFeeDiscount);
            }
        }

        /// <summary>
        ///     Статус оплаты пошлины.
        /// </summary>
        public string FeeStatus
        {
            get { return _feeStatus; }
            set
            {
                _feeStatus = value;
                RaisePropertyChanged(() => FeeStatus);
            }
        }

        /// <summary>
        /// Оплачена ли пошлина.
        /// </summary>
        public bool IsFeePaid
        {
            get { return _isFeePaid; }
            set
            {
                _isFeePaid = value;
                RaisePropertyChanged(() => IsFeePaid);
            }
        }

        /// <summary>
        /// Отображать ли кнопку оплаты
        /// </summary>
        public bool IsPaidButtonVisible
        {
            get { return _isPaidButtonVisible; }
            set
            {
                if (value == _isPaidButtonVisible) return;
                _isPaidButtonVisible = value;
                RaisePropertyChanged(() => IsPaidButtonVisible);
            }
        }

        /// <summary>
        ///     Обертка над игтоговой детальной информацией о заказе - parentViewModel.
        /// </summary>
        public OrderEntityViewModel OrderDetails
        {
            get { return _orderDetails; }
            set
            {
                if (Equals(value, _orderDetails)) return;
                _orderDetails = value;
                RaisePropertyChanged(() => OrderDetails);
            }
        }

        public ICommand ShowDutyFaqCommand
        {
            get
            {
                // Each command is created on first access and then cached, so bindings always get
                // the same instance.
                _showDutyFaqCommand = _showDutyFaqCommand ?? new MvxCommand(DoShowDutyFaqCommand);
                return _showDutyFaqCommand;
            }
        }

        public ICommand SelectOrderPaymentCommand
        {
            get
            {
                _selectOrderPaymentCommand = _selectOrderPaymentCommand ?? new MvxCommand(DoSelectOrderPaymentCommand);
                return _selectOrderPaymentCommand;
            }
        }

        public ICommand CurrentFeeIssueCommand
        {
            get
            {
                _currentFeeIssueCommand = _currentFeeIssueCommand ?? new MvxCommand(DoCurrentFeeIssueCommand);
                return _currentFeeIssueCommand;
            }
        }

        public bool IsLast
        {
            get { return _isLast; }
            set
            {
                if (value == _isLast) return;
                _isLast = value;
                RaisePropertyChanged(() => IsLast);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Вызывает получение детальной информации об платеже\начислении пошлины,
        ///     что позволит отобразить актуальную информацию о пошлину.
        /// </summary>
        public async Task LoadPaymentInfo()
        {
            // Set for the whole load and cleared at the end, after whichever branch ran.
            IsLoading = true;

            // Paid fees are looked up in the payments feed by PaymentId. Without a PaymentId
            // nothing is requested, and FeeStatus and IsFeePaid stay unset.
            if (_orderPayment.IsPaid)
            {
                if (!string.IsNullOrEmpty(_orderPayment.PaymentId))
                {
                    var billResponse = await _feedContentProvider?.GetFeedItemDetails(FeedType.PaymentsFeed, _orderPayment.PaymentId);

                    // On a failed lookup only the header is set; FeeIssueBody keeps its previous
                    // value.
                    if (billResponse.HasError)
                    {
                        HasFeeIssue = true;
                        _feeIssueType = FeeIssueType.ServiceUnavaliable;
                        FeeIssueHeader = StringResources.OrderFeeIssues_PaymentFailHeader;
                        RaisePropertyChanged(() => FeeIssueType);
                    }
                    else
                    {
                        HasFeeIssue = false;
                        // Payment must be assigned before Amount, because the Amount setter writes
                        // into the current Payment. For example, a TotalSumm of 1200 leaves
                        // Payment.Amount at 1200, and Amount reads 1200.
                        Payment = billResponse?.Data?.Detail?.Payment;
                        FeeStatus = StringResources.Paid;
                        IsFeePaid = true;
                        Amount = (decimal)(billResponse?.Data?.Detail?.Payment?.TotalSumm ?? 0);
                    }
                }
            }
            else
            {
                IsFeePaid = _orderPayment.IsPaid;
                FeeStatus = _orderPayment.IsPaid ? StringResources.Paid : StringResources.NotPaid;
                // The bill is searched by the fee's UIN, tagged with the order sender type and the
                // parent order id.
                var response = await _paymentContentProvider.BillByParams(
                    new Dictionary<string, string>()
                    {
                            { "billNumber", _orderPayment.Uin },
                    { PaymentConstants.SenderTypeCode, PaymentConstants.SenderTypeCode_Order }
                    }, _orderDetails.OrderId);

                // The response is classified in order. First comes attribute errorCode "01" with
                // an unsupported supplier. Next comes an unsupported supplier with error code "0",
                // where a missing Error also counts as "0". Then any other error, and only
                // otherwise is the bill stored.
                var errorCode = response.Data?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "errorCode")?.Value;

                if (errorCode != null && errorCode == "01" && response.Data.IsSupplierNotSupported)
                {
                    HasFeeIssue = true;
                    _feeIssueType = FeeIssueType.DiscountNotSpecified;
                    RaisePropertyChanged(() => FeeIssueType);
                    var supplierName = response.Data?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "SupplierFullName")?.Value;
                    FeeIssueHeader = StringResources.Debts_DiscountDescriptionError;
                    // The supplier name is inserted only when the attribute exists and is
                    // non-empty; otherwise the fallback resource text is used.
                    FeeIssueBody = response.Data.Bill.Attributes.Attributes.Any(x => x.Name == "SupplierFullName") &&
                                   !string.IsNullOrEmpty(supplierName)
                        ? string.Format(StringResources.DiscountError_001, supplierName)
                        : StringResources.DiscountEror_001;
                }
                else if ((response.Error?.Code ?? "0") == "0" && response.Data.IsSupplierNotSupported)
                {
                    HasFeeIssue = true;
                    _feeIssueType = FeeIssueType.CommonError;
                    RaisePropertyChanged(() => FeeIssueType);
                    FeeIssueHeader = StringResources.OrderFeeIssues_CommonHeader;
                    FeeIssueBody = StringResources.OrderFeeIssues_CommonBody;
                }
                else if (response.HasError)
                {
                    var errorCodes = response.Error?.Code;
                    HasFeeIssue = true;

                    // Only these three codes set a type and texts. Any other code leaves
                    // HasFeeIssue true, with the type and texts from before, which are initially
                    // None and null.
                    switch (errorCodes)
                    {
                        case "6000":
                            _feeIssueType = FeeIssueType.ServiceUnavaliable;
                            FeeIssueHeader = StringResources.OrderFeeIssues_ServiceFailHeader;
                            FeeIssueBody = StringResources.OrderFeeIssues_ServiceFailBody;
                            break;

                        case "5":
                            _feeIssueType = FeeIssueType.NotFound;
                            FeeIssueHeader = StringResources.OrderFeeIssues_NotFoundHeader;
                            // When StateStructureName is null the resource text is used as it is;
                            // otherwise it is formatted with that name.
                            FeeIssueBody = OrderDetails.StateStructureName == null
                                ? StringResources.OrderFeeIssues_NotFoundBody
                                : string.Format(StringResources.OrderFeeIssues_NotFoundBody, OrderDetails.StateStructureName);
                            break;

                        case "17":
                            _feeIssueType = FeeIssueType.PaydayExpired;
                            FeeIssueHeader = StringResources.OrderFeeIssues_PaydayExpiredHeader;
                            FeeIssueBody = OrderDetails.StateStructureName == null
                                ? StringResources.OrderFeeIssues_PaydayExpiredBody
                                : string.Format(StringResources.OrderFeeIssues_PaydayExpiredBody, OrderDetails.StateStructureName);
                            break;
                    }

                    RaisePropertyChanged(() => FeeIssueType);
                }
                else
                {
                    // The bill is stored only when no issue branch matched, and this is what fills
                    // PayButtonText, Amount and the discount values for unpaid fees.
                    Bill = response.Data.Bill;
                }
            }

            IsLoading = false;
        }

        /// <summary>
        /// Events whose name fails HasValue are dropped without being reported.
        /// </summary>
        protected void ReportMetricaEvent(string eventName)
        {
            if (!eventName.HasValue()) return;
            _metrica.ReportEvent(eventName);
        }

        /// <summary>
        /// Sends one value under one parameter name, "parameter" unless given; the pay command uses
        /// "tax" with the ReestId.
        /// </summary>
        protected void ReportMetricaEvent(string eventName, string singleParameterValue, string parameterName = "parameter")
        {
            if (!eventName.HasValue()) return;
            var parameters = new MetricaParameter();
            parameters.Parameters.Add(parameterName, singleParameterValue);
            _metrica.ReportEvent(eventName, parameters);
        }

        /// <summary>
        /// Does nothing without a fee. It always reports the pay event first. A paid fee then opens
        /// its payment details by PaymentId, and an unpaid one opens the bill view.
        /// </summary>
        public void DoSelectOrderPaymentCommand()
        {
            if (_orderPayment != null)
            {
                ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderDetailsPay);

                if (_orderPayment.IsPaid)
                {
                    ReportMetricaEvent(MetrikaEvents.CheckDutyPayment);
                    ShowViewModel<PaymentDetailsViewModel>(new { feedExtId = _orderPayment.PaymentId });

                }
                else
                {
                    var reestId = _orderDetails.ReestId.ToString();
                    ReportMetricaEvent(MetrikaEvents.PayDuty, reestId, "tax");
                    // The preset search string is built from the same sender-type constants as the
                    // request in LoadPaymentInfo, and the UIN, ReestId and constructor order id go
                    // along with it.
                    ShowViewModel<BillViewModel>(new
                    {
                        presetSearchParams = $"{PaymentConstants.SenderTypeCode}={PaymentConstants.SenderTypeCode_Order}",
                        orderNumber = _orderPayment.Uin,
                        header = StringResources.Duty,
                        serviceName = reestId,
                        orderId = _orderId
                    });
                }
            }
        }

        private void DoOpenDepartmentCommand()
        {
            // Opens the department services catalog for the order's state structure in the current
            // region, passing StateStructureName as archiveUrl.
            ShowViewModel<CatalogDepartmentServicesViewModel>(new
            {
                sid = OrderDetails.Entity.StateStructureId,
                archiveUrl = OrderDetails.Entity.StateStructureName,
                level = Settings.RegionEntry.Code,
                isTypeId = true
            });
        }

        private void DoWriteToSupportCommand()
        {
            // The support chat gets a context pointing to the parent order's details, for example
            // OrderDetails?id=42.
            ShowViewModel<OmniChatWebViewModel>(new { contextUrl = $"OrderDetails?id={OrderDetails.OrderId}" });
        }

        private void DoCurrentFeeIssueCommand()
        {
            // Acts on the issue stored by LoadPaymentInfo. ServiceUnavaliable opens a fixed web
            // page in the browser, NotFound and PaydayExpired open the department, and CommonError
            // opens support chat. None and DiscountNotSpecified do nothing.
            switch (_feeIssueType)
            {
                case FeeIssueType.ServiceUnavaliable:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://www.gosuslugi.ru");
                    break;

                case FeeIssueType.PaydayExpired:
                case FeeIssueType.NotFound:
                    DoOpenDepartmentCommand();
                    break;

                case FeeIssueType.CommonError:
                    DoWriteToSupportCommand();
                    break;
            }
        }

        private void DoShowDutyFaqCommand()
        {
            // The FAQ opens only for discounted fees, on a fixed support page; otherwise the
            // command does nothing.
            if (HasFeeDiscount)
            {
                ShowViewModel<SupportViewModel>(new { page = 140 });
            }
        }

        #endregion
    }
}
