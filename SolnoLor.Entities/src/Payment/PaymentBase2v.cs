/*
 * Holds the payment and bill models that Newtonsoft.Json reads from service responses, along with
 * values derived from them for display. PaymentBase keeps the wire fields and computes the rest on
 * each read: the status code becomes a PaymentStatus and then a PaymentCommonStatus, dates become
 * formatted strings, and many values come from named attributes of the first PaymentItem.
 * BillDetails and its nested classes follow the JSON nesting of a bill, and the response classes
 * wrap them around BaseResponse. PayOption describes one way to pay, with its amount and fee.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;
using System.Globalization;

using System.Text.RegularExpressions;

namespace SolnoLor.Entities.Payment
{
    /// <summary>
    /// Subclasses supply PaymentItems and PayTime. Only PaymentDescrition guards a null
    /// PaymentItems list; every other getter that reads the list calls Any or FirstOrDefault on it
    /// directly, so those getters need it to be non-null.
    /// </summary>
    public abstract class PaymentBase
    {
        /// <summary>
        /// Zero means unset, and PaymentId then falls back to Id.
        /// </summary>
        private int _paymentId;

        /// <summary>
        /// Only the first item is read by the attribute-based getters below; later items are
        /// ignored.
        /// </summary>
        public abstract List<PaymentItem> PaymentItems { get; set; }
        public abstract DateTime? PayTime { get; set; }

        /// <summary>
        /// True for seven statuses. This is not the same grouping as GetCommonStatus: NEW and
        /// PAY_SERVICE_CONFIRMATION give false here, yet GetCommonStatus maps both to INPROGRESS.
        /// </summary>
        [JsonIgnore]
        public bool InProcessOrCompleted => StatusType == PaymentStatus.BANK_PAY_CONFIRMED || StatusType == PaymentStatus.BANK_PAY_CONFIRMATION ||
                                            StatusType == PaymentStatus.BANK_PAY_ORDER_CONFIRMED ||
                                            StatusType == PaymentStatus.BANK_PAY_ORDER_CONFIRMATION ||
                                            StatusType == PaymentStatus.SERVICE_PROVIDER_CONFIRMED ||
                                            StatusType == PaymentStatus.SERVICE_PROVIDER_CONFIRMATION ||
                                            StatusType == PaymentStatus.PAY_SERVICE_CONFIRMED;

        /// <summary>
        /// Three statuses count as completed. GetCommonStatus splits them: BANK_PAY_CONFIRMED maps
        /// to CONFIRMED, and the other two map to DONE.
        /// </summary>
        [JsonIgnore]
        public bool Completed => StatusType == PaymentStatus.BANK_PAY_CONFIRMED ||
                                 StatusType == PaymentStatus.BANK_PAY_CONFIRMATION ||
                                 StatusType == PaymentStatus.SERVICE_PROVIDER_CONFIRMED;

        [JsonIgnore]
        public PaymentStatus StatusType
        {
            get
            {
                PaymentStatus status;
                // Matching ignores case, so a code of "bank_pay_confirmed" gives
                // BANK_PAY_CONFIRMED. A null or unknown code gives UNKNOWN. A numeric string also
                // parses, even to a value the enum does not define.
                if (Enum.TryParse(StatusCode, true, out status))
                {
                    return status;
                }
                return PaymentStatus.UNKNOWN;
            }
        }

        /// <summary>
        /// Recomputed on every read from StatusType; nothing is cached.
        /// </summary>
        public PaymentCommonStatus CommonStatusType => GetCommonStatus(StatusType);

        public static PaymentCommonStatus GetCommonStatus(PaymentStatus status)
        {
            // NEW and the pay-order, pay-service and provider-confirmation steps count as in
            // progress. Denials, aborts and returns count as aborted.
            switch (status)
            {
                case PaymentStatus.BANK_PAY_ORDER_CONFIRMED:
                case PaymentStatus.BANK_PAY_ORDER_CONFIRMATION:
                case PaymentStatus.SERVICE_PROVIDER_CONFIRMATION:
                case PaymentStatus.PAY_SERVICE_CONFIRMED:
                case PaymentStatus.PAY_SERVICE_CONFIRMATION:
                case PaymentStatus.NEW:

                    return PaymentCommonStatus.INPROGRESS;

                case PaymentStatus.BANK_PAY_CONFIRMATION:
                case PaymentStatus.SERVICE_PROVIDER_CONFIRMED:
                    return PaymentCommonStatus.DONE;

                case PaymentStatus.PAYMENT_DENIED:
                case PaymentStatus.PAYMENT_ABORTED:
                case PaymentStatus.PAY_SERVICE_ABORTED:
                case PaymentStatus.RETURNED:
                    return PaymentCommonStatus.ABORTED;
                case PaymentStatus.BANK_PAY_CONFIRMED:
                    return PaymentCommonStatus.CONFIRMED;
                default:
                    // UNKNOWN and any status not listed above land here, so unparsed codes show as
                    // in progress rather than failed.
                    return PaymentCommonStatus.INPROGRESS;
            }
        }

        /// <summary>
        /// Throws when Status is null. StatusType, InProcessOrCompleted, Completed and
        /// CommonStatusType all go through this getter.
        /// </summary>
        [JsonIgnore]
        public string StatusCode => Status.Code;

        [JsonIgnore]
        public string StatusName => Status.Name;

        [JsonIgnore]
        public DateTime? BillDate => PaymentItems.Any() ? (DateTime?)PaymentItems[0].BillDate : null;

        [JsonIgnore]
        public string Date => CreateTime.ToString("dd.MM.yyyy", CultureInfo.CurrentCulture);

        /// <summary>
        /// In a custom format the colon is the time-separator specifier, so the current culture
        /// supplies it. The dots are literal.
        /// </summary>
        [JsonIgnore]
        public string DateWithTime => CreateTime.ToString("dd.MM.yyyy HH:mm", CultureInfo.CurrentCulture);

        /// <summary>
        /// The "D" long-date pattern uses a fixed ru-RU culture whatever the current culture is. A
        /// new CultureInfo is built on each read.
        /// </summary>
        [JsonIgnore]
        public string DateFormatted => CreateTime.ToString("D", new CultureInfo("ru-RU"));

        /// <summary>
        /// The "f" pattern is the full date followed by the short time, also fixed to ru-RU.
        /// </summary>
        [JsonIgnore]
        public string DateTimeFormatted => CreateTime.ToString("f", new CultureInfo("ru-RU"));

        [JsonIgnore]
        public string Service => PaymentName;

        [JsonIgnore]
        public float Cost => Amount;

        /// <summary>
        /// Goes through PaymentId, so it shows Id when no separate payment id was set.
        /// </summary>
        [JsonIgnore]
        public int Number => PaymentId;

        /// <summary>
        /// Общая сумма к оплате
        /// (общая сумма начилсенная по квитанции + комиссия)
        /// </summary>
        [JsonIgnore]
        public float TotalSumm => Amount + Fee;

        /// <summary>
        /// Сумма оплаченная по квитанции + комиссия
        /// </summary>
        [JsonIgnore]
        public float PaidSum => (IsPaid == false) ? 0.0f : Amount + Fee;

        [JsonIgnore]
        public string PaymentDescrition
        {
            get
            {
                // Only the first item's requisites are read. The null-conditional guards a null
                // list, and an empty list gives no requisites.
                PayRequsites payRequsites = PaymentItems?.FirstOrDefault()?.PaymentRequisites;
                // When there are no requisites, the regex strips the discount suffix only from the
                // end of PaymentName. "Штраф Оплата со скидкой 50%" becomes "Штраф " and keeps its
                // trailing space. Regex.Replace throws on a null PaymentName. When requisites
                // exist but PayPurpose is null, null is returned.
                return payRequsites != null ? payRequsites.PayPurpose :
                    Regex.Replace(PaymentName, @"Оплата со скидкой \d+%$", string.Empty);
            }
        }

        public bool HasDiscount
        {
            get
            {
                var paymentItem = PaymentItems.FirstOrDefault();
                DateTime date;

                // All three checks must pass: there is an item, DiscountSize has a value, and
                // DiscountDate parses under the current culture. A date-only string parses to
                // midnight, so a payment created later on that same day does not get the discount.
                if (paymentItem != null &&
                    paymentItem["DiscountSize"].HasValue() &&
                    DateTime.TryParse(paymentItem["DiscountDate"], out date))
                {
                    // The comparison includes equality, so a payment created exactly at the parsed
                    // moment still counts.
                    return CreateTime <= date;
                }
                return false;
            }
        }
        public bool HasFeeDiscount
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                // Only checks that MultiplierSize is present; no date limits it.
                return paymentItem != null && paymentItem["MultiplierSize"].HasValue();
            }
        }
        /// <summary>
        /// Получить комментарий ФК
        /// </summary>
        public string FkQuittanceComment
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                // Appends one space after the comment value when an item exists. With no items the
                // result is empty, not a space.
                return paymentItem != null ? paymentItem["FKQuittanceComment"] + " " : string.Empty;
            }
        }

        /// <summary>
        /// This getter and the ones after it return the first item's attribute of that name, or an
        /// empty string when there are no items. What they give for an absent attribute depends on
        /// the PaymentItem indexer.
        /// </summary>
        public string SpiShortName
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                return paymentItem != null ? paymentItem["spiShortName"] : string.Empty;
            }
        }

        public string SpiTelephone
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                return paymentItem != null ? paymentItem["spiTelephone"] : string.Empty;
            }
        }

        public string FeeDiscountSize
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                return paymentItem != null ? paymentItem["MultiplierSize"] : string.Empty;
            }
        }

        public string Naimpol
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                return paymentItem != null ? paymentItem["naimpol"] : string.Empty;
            }
        }
        public string ReturnBillId
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                return paymentItem != null ? paymentItem["returnBillId"] : string.Empty;
            }
        }
        public string DiscountString
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                // Builds the text from CommonStrings.PaymentDetails_DiscountFormat and the raw
                // DiscountSize value. It does not check HasDiscount, so callers that need a real
                // discount must check it themselves.
                return paymentItem != null ?
                    CommonStrings.PaymentDetails_DiscountFormat.F(new object[] {paymentItem["DiscountSize"]}) :
                    string.Empty;
            }
        }
        public string DiscountFeeString
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                // Uses the same format string as DiscountString, but fills it with MultiplierSize.
                return paymentItem != null ?
                    CommonStrings.PaymentDetails_DiscountFormat.F(new object[] {paymentItem["MultiplierSize"]}) :
                    string.Empty;
            }
        }
        public string OriginalAmount
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                {
                    // Returns the raw attribute string with no numeric parsing. The extra braces
                    // around this return have no effect.
                    return paymentItem != null ? paymentItem["OriginalAmount"] : string.Empty;
                }
            }
        }

        /// <summary>
        /// Chooses a readable title by source: GIBDD items use the short offence article, then the
        /// reason; ZENDATRA items use the bill name; FSSP items build a proceedings reference.
        /// Otherwise, or when the needed attributes are missing, PaymentName is used.
        /// </summary>
        [JsonIgnore]
        public string PaymentNameFriendly
        {
            get
            {
                PaymentItem paymentItem = PaymentItems.FirstOrDefault();
                if (paymentItem != null)
                {
                    // The sources are checked in order, GIBDD, then ZENDATRA, then FSSP. An item
                    // that matches an earlier source but lacks its attributes falls through to the
                    // later checks.
                    if (paymentItem.IsGibdd)
                    {

                        // Names are lowercased before comparing, so "ViolationKoapShort" matches.
                        // An attribute with a null Name throws here. The list is scanned twice,
                        // once by Any and once by FirstOrDefault.
                        if (paymentItem?.Attributes?.Any(x => x.Name.ToLower() == "violationkoapshort") == true)
                            return paymentItem?.Attributes?.FirstOrDefault(x => x.Name.ToLower() == "violationkoapshort").Value?.ToString();
                        if (paymentItem?.Attributes?.Any(x => x.Name.ToLower() == "violationreason") == true)
                            return paymentItem?.Attributes?.FirstOrDefault(x => x.Name.ToLower() == "violationreason").Value?.ToString();
                    }
                    if (paymentItem.IsZendatra)
                    {
                        if (paymentItem.BillName.HasValue()) return paymentItem.BillName;
                    }

                    if (paymentItem.IsFssp)
                    {
                        string debtText = paymentItem?.Attributes?.FirstOrDefault(x => x.Name.ToLower() == "debttext")?.Value?.ToString();
                        string idNum = paymentItem?.Attributes?.FirstOrDefault(x => x.Name.ToLower() == "idnum")?.Value?.ToString();
                        string idDate = paymentItem?.Attributes?.FirstOrDefault(x => x.Name.ToLower() == "iddate")?.Value?.ToString();
                        string idName = paymentItem?.Attributes?.FirstOrDefault(x => x.Name.ToLower() == "idname")?.Value?.ToString();

                        // Only idNum is required. With debtText "D", idName "N", idNum "7" and
                        // idDate "X" the result is "D N №7 X". Without debtText it is "№7 X". A
                        // missing idDate leaves a trailing space.
                        if (idNum.HasValue())
                        {
                            return $"{(debtText.HasValue() ? $"{debtText} {idName} " : string.Empty)}№{idNum} {idDate}";
                        }
                    }

                }

                // Reached when there are no items, when no source matches, or when the needed
                // attributes are absent.
                return PaymentName;
            }
        }

        [JsonProperty("paymentId")]
        public int PaymentId
        {
            // If JSON has "id": 42 and no paymentId, this returns 42. Setting it to 0 brings the
            // fallback back.
            get { return _paymentId == 0 ? Id : _paymentId; }
            set { _paymentId = value; }
        }
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("status")]
        public BaseDirectory Status { get; set; }
        [JsonProperty("paymentName")]
        public string PaymentName { get; set; }
        [JsonProperty("quittanceStatusFK")]
        public string QuittanceStatusFK { get; set; }
        [JsonProperty("amount")]
        public float Amount { get; set; }
        [JsonProperty("fee")]
        public float Fee { get; set; }
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
        [JsonProperty("payMethod")]
        public BaseDirectory PayMethod { get; set; }
        [JsonProperty("paySystem")]
        public BaseDirectory PaySystem { get; set; }
        [JsonProperty("serviceType")]
        public BaseDirectory ServiceType { get; set; }
        /// <summary>
        /// These two are virtual and carry no JsonProperty, so subclasses can override them, and
        /// they bind under their own names.
        /// </summary>
        public virtual DateTime CreateTime { get; set; }
        public virtual DateTime StatusUpdated { get; set; }
        [JsonProperty("bank")]
        public BaseDirectory Bank { get; set; }
        [JsonProperty("isPaid")]
        public bool IsPaid { get; set; }
        [JsonProperty("transNumber")]
        public string TransactionNumber { get; set; }
        [JsonProperty("fromGisGmp")]
        public bool FromGisGmp { get; set; }

        /// <summary>
        /// Since PaymentId falls back to Id, the id check fails only when both ids are zero.
        /// </summary>
        [JsonIgnore]
        public bool IsPaidV2 => IsPaid && PaymentId != 0;
    }

    /// <summary>
    /// Mirrors the "bill" object of a bill-details response. Its Amount is decimal, while
    /// PaymentBase uses float.
    /// </summary>
    public class BillDetails
    {
        [JsonProperty("billId")]
        public long Id { get; set; }
        [JsonProperty("userAccount")]
        public object UserAccount { get; set; }
        [JsonProperty("billNumber")]
        public string BillNumber { get; set; }
        [JsonProperty("billName")]
        public string BillName { get; set; }
        [JsonConverter(typeof(JsonConverters.UnixDateTimeMilisecConverter))]
        [JsonProperty("billDate")]
        public DateTime BillDate { get; set; }
        [JsonProperty("supplierInn")]
        public string SupplierInn { get; set; }
        [JsonProperty("supplierName")]
        public string SupplierName { get; set; }
        [JsonProperty("supplierLogoUrl")]
        public string LogoUrl { get; set; }
        [JsonConverter(typeof(JsonConverters.UnixDateTimeMilisecConverter))]
        [JsonProperty("actualBeforeDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ActualBeforeDate { get; set; }
        /// <summary>
        /// With NullValueHandling.Ignore a JSON null is skipped. This property is not nullable, so
        /// it keeps default(DateTime). CreateDate below behaves the same way.
        /// </summary>
        [JsonConverter(typeof(JsonConverters.UnixDateTimeMilisecConverter))]
        [JsonProperty("payBeforeDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime PayBeforeDate { get; set; }
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonConverters.UnixDateTimeMilisecConverter))]
        public DateTime CreateDate { get; set; }
        [JsonProperty("billStatus")]
        public BaseDirectory BillStatus { get; set; }
        [JsonProperty("isPaid")]
        public bool IsPaid { get; set; }
        [JsonProperty("billType")]
        public BaseDirectory BillType { get; set; }
        [JsonProperty("amount")]
        public decimal Amount { get; set; }
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }
        [JsonProperty("comment")]
        public string Comment { get; set; }
        [JsonProperty("service")]
        public BaseDirectory Service { get; set; }
        [JsonProperty("billSource")]
        public BaseDirectory BillSource { get; set; }
        [JsonProperty("serviceType")]
        public BaseDirectory ServiceType { get; set; }
        [JsonProperty("flowCode")]
        public object FlowCode { get; set; }
        [JsonProperty("showInList")]
        public object ShowInList { get; set; }
        [JsonProperty("billSumm")]
        public BillSumm BillSumm { get; set; }
        [JsonProperty("billPositionsRequired")]
        public object BillPositionsRequired { get; set; }
        [JsonProperty("billPositions")]
        public object BillPositions { get; set; }
        [JsonProperty("payRequsites")]
        public PayRequsites PayRequsites { get; set; }
        [JsonProperty("payerInfo")]
        public PayerInfo PayerInfo { get; set; }
        /// <summary>
        /// The JSON nests the list as "addAttrs": {"attrs": [...]}, so a wrapper class is needed.
        /// </summary>
        [JsonProperty("addAttrs")]
        public PaymentAttributes Attributes { get; set; }
        [JsonProperty("gepsId")]
        public object GepsId { get; set; }
        [JsonProperty("gepsRecipient")]
        public object GepsRecipient { get; set; }
        [JsonProperty("paidIds")]
        public PaidIds PaidIds { get; set; }
    }

    /// <summary>
    /// Wraps the bill with operation and field-error data on top of the BaseResponse fields.
    /// </summary>
    public class BillDetailsResponse : Base.BaseResponse
    {
        [JsonProperty("fieldErrors")]
        public object FieldErrors { get; set; }
        [JsonProperty("operationId")]
        public object OperationId { get; set; }
        [JsonProperty("bill")]
        public BillDetails Bill { get; set; }
    }

    /// <summary>
    /// PaymentDescrition reads PayPurpose from the first payment item's copy of these requisites.
    /// </summary>
    public class PayRequsites
    {
        [JsonProperty("receiverName")]
        public string ReceiverName { get; set; }
        [JsonProperty("receiverInn")]
        public string ReceiverInn { get; set; }
        [JsonProperty("receiverKpp")]
        public string ReceiverKpp { get; set; }
        [JsonProperty("bic")]
        public string Bic { get; set; }
        [JsonProperty("bankName")]
        public string BankName { get; set; }
        [JsonProperty("account")]
        public string Account { get; set; }
        [JsonProperty("corrAccount")]
        public string CorrAccount { get; set; }
        [JsonProperty("persAccount")]
        public string PersAccount { get; set; }
        [JsonProperty("payPurpose")]
        public string PayPurpose { get; set; }
        [JsonProperty("okato")]
        public string Okato { get; set; }
        [JsonProperty("kbk")]
        public string Kbk { get; set; }
    }

    public class PayerAddress
    {
        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }
        [JsonProperty("addressString")]
        public string AddressString { get; set; }
        [JsonProperty("addrElements")]
        public AddressElements AddressElements { get; set; }
    }

    public class PayerInfo
    {
        [JsonProperty("payerName")]
        public string Name { get; set; }
        [JsonProperty("payerMiddleName")]
        public string MiddleName { get; set; }
        [JsonProperty("payerSurname")]
        public string Surname { get; set; }
        [JsonProperty("payerAddress")]
        public PayerAddress Address { get; set; }
        [JsonProperty("payerInn")]
        public string Inn { get; set; }

    }

    public class PaymentAttribute
    {
        [JsonProperty("value")]
        public string Value { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Each entry is a plain name/value pair of strings.
    /// </summary>
    public class PaymentAttributes
    {
        [JsonProperty("attrs")]
        public IList<PaymentAttribute> Attributes { get; set; }
    }

    public class BillAmount
    {
        [JsonProperty("summId")]
        public long SummId { get; set; }
        [JsonProperty("serviceType")]
        public BaseDirectory ServiceType { get; set; }
        [JsonProperty("summ")]
        public decimal Summ { get; set; }
        [JsonProperty("isDetalisation")]
        public bool IsDetalization { get; set; }
        [JsonProperty("summName")]
        public string SummName { get; set; }
        [JsonProperty("isEditable")]
        public bool IsEditable { get; set; }
        /// <summary>
        /// Both limits are decimal, so a JSON null is skipped and leaves 0. A zero maximum cannot
        /// be told apart from an absent one.
        /// </summary>
        [JsonProperty("amountMin", NullValueHandling = NullValueHandling.Ignore)]
        public decimal AmountMin { get; set; }
        [JsonProperty("amountMax", NullValueHandling = NullValueHandling.Ignore)]
        public decimal AmountMax { get; set; }
        /// <summary>
        /// Unlike Summ, this amount arrives as a string.
        /// </summary>
        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        public string Amount { get; set; }
        [JsonProperty("sumType")]
        public BaseDirectory SumType { get; set; }
        [JsonProperty("consumption")]
        public object Consumption { get; set; }
        [JsonProperty("tariff")]
        public object Tariff { get; set; }
    }

    public class BillSumm
    {
        [JsonProperty("amounts")]
        public IList<BillAmount> Amounts { get; set; }
    }

    public class AddressElement
    {
        [JsonProperty("level")]
        public int Level { get; set; }
        [JsonProperty("levelTypeID")]
        public int LevelTypeID { get; set; }
        [JsonProperty("elmName")]
        public string Name { get; set; }
        [JsonProperty("elmCode")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Mirrors the nested "addrElements" object, which holds a list of the same name.
    /// </summary>
    public class AddressElements
    {
        [JsonProperty("addrElements")]
        public IList<AddressElement> Elements { get; set; }
    }

    /// <summary>
    /// Carries only the id of a started request.
    /// </summary>
    public class RequestIdResponse : Base.BaseResponse
    {
        [JsonProperty("requestId")]
        public long RequestId { get; set; }
    }

    public class BillId
    {
        [JsonProperty("billRequestId")]
        public long BillRequestId { get; set; }
        [JsonProperty("status")]
        public BaseDirectory Status { get; set; }
        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }
    }

    /// <summary>
    /// The request status comes inside BillId as a directory entry, together with its start date.
    /// </summary>
    public class BillIdResponse : Base.BaseResponse
    {
        [JsonProperty("request")]
        public BillId Request { get; set; }
    }

    /// <summary>
    /// Amount and Fee are decimal here, unlike the float fields of PaymentBase.
    /// </summary>
    public class PayOption
    {
        [JsonProperty("payMethod")]
        public BaseDirectory PayMethod { get; set; }
        [JsonProperty("payMethodGroup")]
        public BaseDirectory PayMethodGroup { get; set; }
        [JsonProperty("paySystem")]
        public BaseDirectory PaySystem { get; set; }
        [JsonProperty("paymentInstrument")]
        public BaseDirectory PaymentInstrument { get; set; }
        [JsonProperty("amount")]
        public decimal Amount { get; set; }
        [JsonProperty("fee")]
        public decimal Fee { get; set; }
        [JsonProperty("hash")]
        public string Hash { get; set; }
        [JsonProperty("cardInfo")]
        public CardInfo CardInfo { get; set; }

        /// <summary>
        /// Selection state kept on the client side; JsonIgnore keeps it out of the payload in both
        /// directions.
        /// </summary>
        [JsonIgnore]
        public bool IsChecked { get; set; }

        /// <summary>
        /// Amount 100 and Fee 2.5 give 102.5, with no rounding.
        /// </summary>
        [JsonIgnore]
        public decimal TotalSum => Amount + Fee;

        /// <summary>
        /// Not part of the JSON, so it stays null until code in the program sets it.
        /// </summary>
        [JsonIgnore]
        public string PayMethodFriendlyName { get; set; }
    }
}
