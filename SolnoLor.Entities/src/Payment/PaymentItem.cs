/*
 * Models one line of a payment and derives display data from its attribute list. Supplier codes
 * decide the bill kind: IsGibdd, IsFssp and IsZendatra compare them lowercased, and
 * GibddBillSource maps them to an enum. The string indexer looks up an attribute by code without
 * regard to case, and the title and text properties build formatted strings from those lookups
 * through CommonStrings formats. Attributes reads the top-level list first and falls back to the
 * addAttrs wrapper, so every lookup sees whichever of the two the payload filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Utilities;

namespace SolnoLor.Entities.Payment
{
    public class PaymentItem
    {
        #region constants

        /// <summary>
        /// Backing value for PaymentItemId; zero means unset, so the getter falls back to Id.
        /// Example: a payload with id 42 and no paymentItemId gives PaymentItemId 42.
        /// </summary>
        private int _paymentItemId;
        /// <summary>
        /// Supplier codes are matched against Supplier.Code after lowercasing it, so any casing in
        /// the payload matches; the fee service code below is compared to Service.Code exactly,
        /// case included.
        /// </summary>
        private const string _GIBDD_SUPPLIER_CODE = "gibdd";
        private const string _FSSP_SUPPLIER_CODE = "fssp";
        private const string _AMPP_SUPPLIER_CODE = "ampp";
        private const string _MADI_SUPPLIER_CODE = "madi";
        private const string _ZENDATRA_SUPPLIER_CODE = "zendatra";
        private const string _GIBDD_FEE_SERVICE_CODE = "GIBDD_3";

        /// <summary>
        /// Attribute codes read through the string indexer, which matches each attribute's Code
        /// ignoring case, so the mixed casing of these keys does not matter.
        /// </summary>
        public const string VIOLATION_PLACE = "offense";
        public const string VIOLATION_DATE = "violationDate";
        public const string VIOLATION_TIME = "violationTime";
        public const string RESOLUTION_DATE = "resolutionDate";
        public const string RESOLUTION_NUMBER = "docNum";
        public const string VEHICLE_NAME = "carModel";
        public const string VEHICLE_NUMBER = "carNumber";
        public const string STS = "stsNumber";
        public const string OFFENCE_DIVISION = "offenseDivision";
        public const string DISCOUNT_SIZE = "DiscountSize";
        public const string DISCOUNT_DATE = "DiscountDate";
        public const string FEE_DISCOUNT_SIZE = "MultiplierSize";
        public const string ORIGINAL_AMOUNT = "OriginalAmount";
        public const string ZENDATRA_INSPECTION = "naimpol";
        public const string JUDICAL_OFFICER = "spiShortName";
        public const string JUDICAL_OFFICER_PHONE = "spiTelephone";
        public const string JUDICAL_CASE_NUMBER = "number";
        public const string JUDICAL_CASE_DATE = "riseDate";
        public const string JUDICAL_DOCUMENT_DATE = "IDDate";
        public const string JUDICAL_DOCUMENT_NAME = "IDName";
        public const string JUDICAL_DOCUMENT_NUBMER = "IDNum";
        public const string JUDICAL_DEPARTMENT = "divName";
        public const string JUDICAL_DEPARTMENT_ADRESS = "divAdr";
        public const string JUDICAL_AGENCY = "IDOrgName";
        public const string FK_QUITTANCE_COMMENT = "FKQuittanceComment";
        public const string RETURN_BILL_ID = "returnBillId";
        #endregion

        #region properties

        /// <summary>
        /// Payment paymentItemId.
        /// </summary>
        [JsonProperty("paymentItemId")]
        public int PaymentItemId { get { return _paymentItemId == 0 ? Id : _paymentItemId; } set { _paymentItemId = value; } }

        /// <summary>
        /// Payment id.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Payment billNumber.
        /// </summary>
        [JsonProperty("billNumber")]
        public string BillNumber { get; set; }

        /// <summary>
        /// Payment billId.
        /// </summary>
        [JsonProperty("billId")]
        public string BillId { get; set; }

        /// <summary>
        /// Payment billName.
        /// </summary>
        [JsonProperty("billName")]
        public string BillName { get; set; }

        /// <summary>
        /// Payment billDate.
        /// </summary>
        [JsonProperty("billDate"), JsonConverter(typeof(FacepalmDatetimeConverter))]
        public DateTime BillDate { get; set; }

        /// <summary>
        /// Payment PaymentIItemIsSupplier
        /// </summary>
        [JsonProperty("supplier")]
        public BaseDirectory Supplier { get; set; }

        /// <summary>
        /// Payment amount.
        /// </summary>
        [JsonProperty("amount")]
        public float Amount { get; set; }

        /// <summary>
        /// Payment currencyCode.
        /// </summary>
        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Payment comment.
        /// </summary>
        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Payment PaymentItemService
        /// </summary>
        [JsonProperty("service")]
        public BaseDirectory Service { get; set; }

        /// <summary>
        /// Payment PaymentItemBillSource
        /// </summary>
        [JsonProperty("billSource")]
        public BaseDirectory BillSource { get; set; }

        /// <summary>
        /// Top-level attributes list as set by the deserializer or a caller; null when the payload
        /// had none.
        /// </summary>
        private List<BaseDirectory> attributes;

        /// <summary>
        /// Payment attributes
        /// </summary>
        [JsonProperty("attributes")]
        public List<BaseDirectory> Attributes
        {
            // An explicitly set list wins even when empty, since only null triggers the fallback,
            // and the addAttrs list is used only when it has at least one entry. Example: no
            // attributes but addAttrs with two entries yields those two; attributes set to an
            // empty list yields that empty list. On serialization the attributes field therefore
            // carries the addAttrs entries too.
            get
            {
                return attributes == null && (AddAttributes?.Attrs?.Any() ?? false)
                    ? AddAttributes?.Attrs
                    : attributes;
            }
            set { attributes = value; }
        }

        /// <summary>
        /// Fallback source for Attributes; not consulted while the top-level list is non-null.
        /// </summary>
        [JsonProperty("addAttrs")]
        public PaymentAttrsWrappers AddAttributes { get; set; }


        [JsonProperty("paymentRequisites")]
        public PayRequsites PaymentRequisites { get; set; }


        /// <summary>
        /// Проверяет что это квитанция ГИБДД
        /// </summary>
        public bool IsGibdd
        {
            get
            {
                // GIBDD, AMPP and MADI bills all count as GIBDD unless the service is the GIBDD
                // fee; a missing Service is treated as not the fee.
                return (Supplier != null &&
                    (Supplier.Code.ToLower() == _GIBDD_SUPPLIER_CODE ||
                     Supplier.Code.ToLower() == _AMPP_SUPPLIER_CODE ||
                     Supplier.Code.ToLower() == _MADI_SUPPLIER_CODE) &&
                    Service?.Code != _GIBDD_FEE_SERVICE_CODE);
            }
        }

        /// <summary>
        /// Проверяет что это квитанция ФССП
        /// </summary>
        public bool IsFssp
        {
            // A null Supplier yields false before any code lookup; any casing of the fssp code
            // matches.
            get { return Supplier != null && Supplier.Code.ToLower() == _FSSP_SUPPLIER_CODE; }
        }

        /// <summary>
        /// Проверяет что квитанция от ФНС
        /// </summary>
        public bool IsZendatra
        {
            // Same lowercased comparison as IsFssp, against the zendatra code.
            get { return Supplier != null && Supplier.Code.ToLower() == _ZENDATRA_SUPPLIER_CODE; }
        }

        /// <summary>
        /// Return instance of GIBDDBillSource based on payment BillSource
        /// </summary>
        public GIBDDBillSource GibddBillSource
        {
            get
            {
                // Checks GIBDD, then MADI, then AMPP, ignoring case under the current culture.
                // Unlike IsGibdd it does not look at Service, so a GIBDD fee item still maps to
                // GIBDD here. A null Supplier or any other code gives None.
                if (Supplier != null && Supplier.Code.Equals(_GIBDD_SUPPLIER_CODE, StringComparison.CurrentCultureIgnoreCase)) return GIBDDBillSource.GIBDD;
                if (Supplier != null && Supplier.Code.Equals(_MADI_SUPPLIER_CODE, StringComparison.CurrentCultureIgnoreCase)) return GIBDDBillSource.MADI;
                if (Supplier != null && Supplier.Code.Equals(_AMPP_SUPPLIER_CODE, StringComparison.CurrentCultureIgnoreCase)) return GIBDDBillSource.AMPP;
                return GIBDDBillSource.None;
            }
        }

        /// <summary>
        /// Проверяет есть ли какие — либо дополнительные поля (Например, квитанции ГИБДД и ФССП)
        /// </summary>
        public bool HasAdditionalAttributesFields
        {
            get
            {
                // GIBDD is tested before FSSP; the two supplier code sets do not overlap, so at
                // most one branch applies.
                if (IsGibdd)
                {
                    return GibddViolationTime.HasValue() ||
                           this[VIOLATION_PLACE].HasValue() ||
                           GibddResonutionTitle.HasValue() ||
                           this[RESOLUTION_NUMBER].HasValue() ||
                           Supplier != null ||
                           this[VEHICLE_NAME].HasValue() ||
                           this[OFFENCE_DIVISION].HasValue();
                }
                if (IsFssp)
                {
                    // For FSSP any single filled field suffices, except the judicial document
                    // line, which counts only when its text, its title and the department name are
                    // all present.
                    return this[JUDICAL_OFFICER].HasValue() ||
                        this[JUDICAL_OFFICER_PHONE].HasValue() ||
                        this[JUDICAL_CASE_NUMBER].HasValue() ||
                        this[JUDICAL_AGENCY].HasValue() ||
                        (JudicatDocumentText.HasValue() &&
                        JudicatDocumentTitle.HasValue() &&
                        this[JUDICAL_DEPARTMENT].HasValue()) ||
                        this[JUDICAL_DEPARTMENT_ADRESS].HasValue();
                }
                // Bills from other suppliers, ZENDATRA included, report no extra fields.
                return false;
            }
        }

        //Индексация для словаря Attrs
        public string this[string index]
        {
            // Returns the first attribute whose Code equals index ignoring case, converted with
            // ToString; null when Attributes is null, nothing matches, or the match has a null
            // Value. Attributes with a null Code are skipped.
            get { return Attributes?.FirstOrDefault(x => x.Code != null && x.Code.ToLower() == index.ToLower())?.Value?.ToString(); }
        }

        public string GibddViolationTime
        {
            get
            {
                // Date and time are separate attributes; a blank date hides both, even when a time
                // exists.
                string time = this[VIOLATION_DATE];
                if (String.IsNullOrWhiteSpace(time))
                    return null;
                // A missing time still leaves a trailing space. Example: date D and time T give "D
                // T"; date D with no time gives "D ".
                return time += " " + this[VIOLATION_TIME];
            }
        }

        public string GibddResonutionTitle
        {
            get
            {
                string date = this[RESOLUTION_DATE];
                // Only a null date returns null; an empty or blank date string is still passed to
                // the format, unlike GibddViolationTime, which treats blank as missing.
                return date == null ? null : CommonStrings.FineActFromFormat.F(date);
            }
        }

        public string JudicatCaseTitle
        {
            get
            {
                string date = this[JUDICAL_CASE_DATE];
                // Same rule as GibddResonutionTitle: null only when the case date attribute is
                // absent or null.
                return date == null ? null : CommonStrings.PaymentDetails_JudicalCaseDateFormat.F(date);
            }
        }

        public string JudicatDocumentTitle
        {
            get
            {
                string date = this[JUDICAL_DOCUMENT_DATE];
                // Null only when the document date attribute is absent; otherwise the date fills
                // the document-date format.
                return date == null ? null : CommonStrings.PaymentDetails_JudicalDocumentDateFormat.F(date);
            }
        }

        public string JudicatDocumentText
        {
            get
            {
                string docName = this[JUDICAL_DOCUMENT_NAME];
                string docNumber = this[JUDICAL_DOCUMENT_NUBMER];
                // Returns null only when both name and number are missing; if just one exists, the
                // format receives null for the other slot. The indexer is called again for the
                // arguments, so each attribute is looked up twice.
                return (docName == null && docNumber == null) ? null :
                    CommonStrings.PaymentDetails_JudicalDocumentTextFormat.F(this[JUDICAL_DOCUMENT_NAME], this[JUDICAL_DOCUMENT_NUBMER]);
            }
        }
        #endregion
    }
}
