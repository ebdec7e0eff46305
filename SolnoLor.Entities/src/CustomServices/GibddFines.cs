/*
 * Models GIBDD fine data returned by the form service and the search parameters it was fetched
 * with. GibddFine is a flat Newtonsoft.Json mapping of one fine, including payment-gateway
 * requisites, with a CompareTo that puts the newest violation first and uses the document number
 * as a tie-breaker. GibddFinesFormParams holds the search parameters, and GibddFinesResponse joins
 * the two through a converter typed on both. A few JsonIgnore members hold values that are only
 * set in memory.
 */
using System;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// IComparable lets List&lt;GibddFine&gt;.Sort() or OrderBy with the default comparer order
    /// fines by this CompareTo.
    /// </summary>
    public class GibddFine : IParamDebt, IComparable<GibddFine>
    {
        private PaymentOld _payment;

        /// <summary>
        /// Ordering is descending because each comparison is made as other against this. Example:
        /// this fine on 01.02.2020 and other on 15.03.2020 gives a positive result, so this fine
        /// sorts after the later one. other must not be null, since its fields are read directly.
        /// </summary>
        public int CompareTo(GibddFine other)
        {
            DateTime violation;
            // A date not in exact dd.MM.yyyy form, such as 1.2.2020 or an empty string, fails to
            // parse and leaves DateTime.MinValue, so that fine sorts after every fine with a
            // parsed date.
            DateTime.TryParseExact(ViolationDateGibdd, "dd.MM.yyyy",
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None,
                out violation);

            DateTime otherViolation;
            DateTime.TryParseExact(other.ViolationDateGibdd, "dd.MM.yyyy",
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None,
                out otherViolation);


            var dateCompare = otherViolation.CompareTo(violation);
            // Only when dates are equal, including two unparsed ones, does the document number
            // decide.
            if (dateCompare != 0) return dateCompare;

            long docNumLong;
            // An empty DocNum, or one that is not an integer within long range, parses as 0.
            // Numbers also sort descending, so 1002 comes before 998 and an unparsed number goes
            // after any positive one.
            long.TryParse(DocNum, out docNumLong);

            long otherDocNumLong;
            long.TryParse(other.DocNum, out otherDocNumLong);

            return otherDocNumLong.CompareTo(docNumLong);
        }

        [JsonProperty("tempPayment")]
        public PaymentOld Payment
        {
            get { return _payment; }
            set { _payment = value; }
        }

        [JsonProperty("usrFirstName")]
        public string UsrFirstName { get; set; }

        [JsonProperty("fkNumber")]
        public string FkNumber { get; set; }

        [JsonProperty("fkNumber2")]
        public string FkNumber2 { get; set; }

        [JsonProperty("reportPlace")]
        public string ReportPlace { get; set; }

        [JsonProperty("payBeforeDate"), Obsolete("use property PayBefore")]
        public string PayBeforeDate { get; set; }

        [JsonProperty("violationSum")]
        public string ViolationSum { get; set; }

        [JsonProperty("resolutionDate")]
        public string ResolutionDate { get; set; }

        [JsonProperty("attachments")]
        public string Attachments { get; set; }

        [JsonProperty("discountDate")]
        public string DiscountDate { get; set; }

        [JsonProperty("hashCode")]
        public string HashCode { get; set; }

        [JsonProperty("violationTime")]
        public string ViolationTime { get; set; }

        /// <summary>
        /// Kept as text, but CompareTo expects exactly dd.MM.yyyy here.
        /// </summary>
        [JsonProperty("violationDate")]
        public string ViolationDateGibdd { get; set; }

        [JsonProperty("offenseDivision")]
        public string OffenseDivision { get; set; }


        [JsonProperty("violationReason")]
        public string ViolationReasonGibdd { get; set; }

        [JsonProperty("violationKoapArticle")]
        public string ViolationKoapArticle { get; set; }

        [JsonProperty("violationKoapTitle")]
        public string ViolationKoapTitle { get; set; }

        [JsonProperty("violationKoapShort")]
        public string ViolationKoapShort { get; set; }

        [JsonProperty("violationKoapText")]
        public string ViolationKoapText { get; set; }

        /// <summary>
        /// Kept as text, but CompareTo reads it as a long for ordering.
        /// </summary>
        [JsonProperty("docNum")]
        public string DocNum { get; set; }


        [JsonProperty("carModel")]
        public string CarModel { get; set; }

        [JsonProperty("usrMidleName")]
        public string UsrMidleName { get; set; }

        [JsonProperty("usrLastName")]
        public string UsrLastName { get; set; }

        [JsonProperty("billSource")]
        public string BillSource { get; set; }

        [JsonProperty("docDate")]
        public string DocDate { get; set; }

        [JsonProperty("offense")]
        public string Offense { get; set; }

        [JsonProperty("billName")]
        public string BillName { get; set; }

        /// <summary>
        /// Unlike most date fields here, this is a nullable DateTime: Newtonsoft parses the value
        /// as a date, and it stays null when the key is absent.
        /// </summary>
        [JsonProperty("billDate")]
        public DateTime? BillDate { get; set; }

        [JsonProperty("billId")]
        public string BillId { get; set; }

        [JsonProperty("stsNumber")]
        public string CarRegNumber { get; set; }

        [JsonProperty("carNumber")]
        public string CarNumber { get; set; }

        [JsonProperty("inn")]
        public string Inn { get; set; }

        [JsonProperty("vuNumber")]
        public string DrivingLicense { get; set; }


        /// <summary>
        /// Raw text behind OriginalAmount below, so the JSON key and the double view always share
        /// this one string.
        /// </summary>
        [JsonProperty("originalAmount")]
        public string OriginalAmountStr { get; set; }

        [JsonProperty("bID")]
        public string BID { get; set; }

        /// <summary>
        /// Read and written through JsonBoolConverter instead of Newtonsoft's default bool
        /// handling, like every flag here that carries that attribute.
        /// </summary>
        [JsonProperty("uinFail"), JsonConverter(typeof(JsonBoolConverter))]
        public bool UinFale { get; set; }

        [JsonProperty("gisGmpIsDown"), JsonConverter(typeof(JsonBoolConverter))]
        public bool IsGisGmpDown { get; set; }

        //  Флаг того, является ли штраф оплаченным (с учетом его статуса в ГИБДД). То есть, если сам штраф не оплачен, но его статус в ГИБДД - "Оплачен" - это поле будет содержать true. Если статус в ГИБДД - не оплачен - в этом поле будет false.
        [JsonProperty("isPaid"), JsonConverter(typeof(JsonBoolConverter))]
        public bool IsPaid { get; set; }

        [JsonProperty("paidId_id")]
        public string PaidId { get; set; }

        [JsonProperty("paidId_amount")]
        public string PaidAmount { get; set; }

        [JsonProperty("paidId_date")]
        public string PaidDate { get; set; }

        //  Флаг того, является ли штраф оплаченным в ГИБДД. True, если статус в ГИБДД - Оплачен.
        [JsonProperty("isPaidGibdd"), JsonConverter(typeof(JsonBoolConverter))]
        public bool IsPaidGibdd { get; set; }

        //  Дополнительная информация для оплаты штрафа ГИБДД через ЕЛК. Нужно передать параметр для шлюза потребителя. По документации - присваивается параметру paymentPurpose в платежном шлюзе.
        [JsonProperty("ipshAdditionalAttrs")]
        public string IpshAdditionalAttributes { get; set; }


        /* Далее идут поля шлюза потребителя */

        [JsonProperty("receiverName")]
        public string ReceiverName { get; set; }

        [JsonProperty("fineSourceLink")]
        public string FineSourceLink { get; set; }

        [JsonProperty("sourceFullName")]
        public string SourceFullName { get; set; }

        [JsonProperty("sourceApplication")]
        public string SourceApplication { get; set; }

        [JsonProperty("fineSourcePhone")]
        public string FineSourcePhone { get; set; }

        [JsonProperty("selectedByWhiteList"), JsonConverter(typeof(JsonBoolConverter))]
        public bool SelectedByWhiteList { get; set; }

        [JsonProperty("sourceURL")]
        public string SourceUrl { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("deptCode")]
        public string DeptCode { get; set; }

        [JsonProperty("passport")]
        public string Passport { get; set; }

        [JsonProperty("sourceShortName")]
        public string SourceShortName { get; set; }

        [JsonProperty("Discount")]
        public string Discount { get; set; }

        [JsonProperty("receiverInn")]
        public string ReceiverInn { get; set; }

        [JsonProperty("receiverKpp")]
        public string ReceiverKpp { get; set; }

        /// <summary>
        /// The bic and BIC keys map to separate properties. Newtonsoft tries a case-sensitive match
        /// first, so each exact key lands in its own property, and both values are kept when a
        /// payload carries both.
        /// </summary>
        [JsonProperty("bic")]
        public string Bic { get; set; }

        [JsonProperty("BIC")]
        public string BBic { get; set; }

        [JsonProperty("bankName")]
        public string BankName { get; set; }

        [JsonProperty("account")]
        public string Account { get; set; }

        [JsonProperty("kbk")]
        public string Kbk { get; set; }

        [JsonProperty("UIN")]
        public string Uin { get; set; }

        [JsonProperty("DiscountSize")]
        public string DiscountSize { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("PayeeINN")]
        public string PayeeInn { get; set; }

        [JsonProperty("KPP")]
        public string Kpp { get; set; }

        [JsonProperty("PersonalAcc")]
        public string PersonalAcc { get; set; }

        [JsonProperty("oktmo")]
        public string Oktmo { get; set; }

        [JsonProperty("CBC")]
        public string Cbc { get; set; }

        [JsonProperty("CorrAccount")]
        public string CorrAccount { get; set; }

        [JsonProperty("UnifiedPayerIdentifier")]
        public string UnifiedPayerIdentifier { get; set; }

        [JsonProperty("DrawerStatus")]
        public string DrawerStatus { get; set; }

        [JsonProperty("PaytReason")]
        public string PaytReason { get; set; }

        [JsonProperty("TaxPeriod")]
        public string TaxPeriod { get; set; }

        [JsonProperty("billrequesitesonly")]
        public string Billrequesitesonly { get; set; }

        [JsonProperty("DocNumber")]
        public string DocumentNumber { get; set; }

        [JsonProperty("Purpose")]
        public string Purpose { get; set; }

        [JsonProperty("SupplierFullName")]
        public string SupplierFullName { get; set; }

        [JsonProperty("mailDetails")]
        public string MailDetails { get; set; }

        [JsonProperty("articleCode")]
        public string ArticleCode { get; set; }

        [JsonProperty("articleName")]
        public string ArticleName { get; set; }

        [JsonProperty("articleText")]
        public string ArticleText { get; set; }

        /// <summary>
        /// Amount is a JSON number read as a double, while the original amount is carried as text
        /// in OriginalAmountStr.
        /// </summary>
        [JsonProperty("amount")]
        public double Amount { get; set; }

        /// <summary>
        /// The sum before the discount, read from and written to OriginalAmountStr; 0 when that is
        /// empty or not a number.
        /// </summary>
        [JsonIgnore]
        public double OriginalAmount
        {
            get
            {
                double amount;
                // Float style with invariant culture accepts a dot decimal point, a sign and an
                // exponent but no group separators: "1500.50" gives 1500.5, while "1500,50" or "1
                // 500" fails and gives 0.
                return double.TryParse(OriginalAmountStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out amount) ? amount : 0;
            }
            // Writes invariant text, so 1500.5 becomes "1500.5" whatever the machine locale, and
            // the getter reads it back as 1500.5.
            set { OriginalAmountStr = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        [JsonProperty("document")]
        public Informers.FineDocument Document { get; set; }

        [JsonProperty("isGibdd"), JsonConverter(typeof(JsonBoolConverter))]
        public bool IsGibdd { get; set; }

        [JsonProperty("isMessage"), JsonConverter(typeof(JsonBoolConverter))]
        public bool IsMessage { get; set; }

        [JsonProperty("nameSourceApplication")]
        public string NameSourceApplication { get; set; }

        [JsonProperty("sourceColor")]
        public string SourceColor { get; set; }

        [JsonProperty("sourceFosText")]
        public string SourceFosText { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }
        [JsonProperty("TaxPaytKind")]
        public string TaxPaytKind { get; set; }

        /// <summary>
        /// IsCancelled, ParamsKey and CacheDate are JsonIgnore: they never come from or go into the
        /// JSON and only hold values set in memory.
        /// </summary>
        [JsonIgnore]
        public bool IsCancelled { get; set; }


        [JsonIgnore]
        public string ParamsKey { get; set; }

        [JsonIgnore]
        public DateTime CacheDate { get; set; }
    }

    /// <summary>
    /// Serialization of the whole class goes through FinesCarsConverter; Cars has no JsonProperty
    /// key of its own.
    /// </summary>
    [JsonConverter(typeof(FinesCarsConverter))]
    public class GibddFinesFormParams
    {
        [JsonProperty("passport")]
        public string Passport { get; set; }

        [JsonProperty("vuNumber")]
        public string VuNumber { get; set; }

        [JsonProperty("carNumber")]
        public string CarNumber { get; set; }

        [JsonProperty("carModel")]
        public string CarModel { get; set; }

        [JsonProperty("stsNumber")]
        public string StsNumber { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("inn")]
        public string Inn { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        public System.Collections.Generic.List<Car> Cars { get; set; }

        /// <summary>
        /// Parsed by InformersUpdateDateConverter instead of default date handling, and nullable so
        /// a missing value stays null.
        /// </summary>
        [JsonProperty("lastUpdated"), JsonConverter(typeof(InformersUpdateDateConverter))]
        public DateTime? LastUpdate { get; set; }

        [JsonProperty("fromCache")]
        public bool FromCache { get; set; }
    }

    /// <summary>
    /// Response wrapper whose Form is decoded by CustomFormContentConverter closed over GibddFine
    /// and GibddFinesFormParams, producing a BaseCustomFormResponse with the same two type
    /// arguments.
    /// </summary>
    public class GibddFinesResponse : Base.BaseResponse
    {
        [JsonProperty("form"), JsonConverter(typeof(CustomFormContentConverter<GibddFine, GibddFinesFormParams>))]
        public BaseCustomFormResponse<GibddFine, GibddFinesFormParams> Form { get; set; }
    }
}
