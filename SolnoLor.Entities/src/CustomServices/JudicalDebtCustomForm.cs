/*
 * Builds the request for the FSSP judicial debt form and models the debts it returns, following
 * the same pattern as the GIBDD fines types but with fssp.-prefixed content keys.
 * JudicalDebtCustomForm's constructor fixes the submit settings, Mnemonic and the
 * groovy.fsspFetchBill script and leaves an empty JudicalDebtFormContent for callers to fill; null
 * FormField values are left out of the JSON. JudicalDebt is a flat mapping of one debt, including
 * paid-payment references and a list of linked GibddFine records.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Payment;
using System;
using System.Collections.Generic;
using SolnoLor.Utilities;

namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// Unlike GibddCustomFormContent, this class has no converter attribute and no Cars list, so
    /// plain attribute mapping applies; it also adds a BirthDate field.
    /// </summary>
    public class JudicalDebtFormContent : Base.BaseResponse
    {
        /// <summary>
        /// The four FormFields below start as FormField(false), so they survive
        /// NullValueHandling.Ignore and are always sent unless set to null; the other fields appear
        /// only once assigned.
        /// </summary>
        private FormField _emailSend = new FormField(false);

        private FormField _formatedResponse = new FormField(false);
        private FormField _phoneSend = new FormField(false);
        private FormField _requested = new FormField(false);

        /// <summary>
        /// Each key is one literal dotted string, written as a single flat property name.
        /// </summary>
        [JsonProperty("fssp.FormStep1.Panel1.lastName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField LastName { get; set; }

        [JsonProperty("fssp.FormStep1.Panel1.firstName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField FirstName { get; set; }

        [JsonProperty("fssp.FormStep1.Panel1.middleName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField MiddleName { get; set; }

        [JsonProperty("fssp.FormStep1.Panel1.fullName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField FullName { get; set; }

        [JsonProperty("fssp.FormStep1.Panel1.birthDate", NullValueHandling = NullValueHandling.Ignore)]
        public FormField BirthDate { get; set; }

        [JsonProperty("fssp.FormStep1.Panel1.emailSend", NullValueHandling = NullValueHandling.Ignore)]
        public FormField EmailSend
        {
            get { return _emailSend; }
            set { _emailSend = value; }
        }

        [JsonProperty("fssp.FormStep1.Panel1.phoneSend", NullValueHandling = NullValueHandling.Ignore)]
        public FormField PhoneSend
        {
            get { return _phoneSend; }
            set { _phoneSend = value; }
        }

        [JsonProperty("fssp.FormStep1.Panel1.email", NullValueHandling = NullValueHandling.Ignore)]
        public FormField Email { get; set; }

        [JsonProperty("fssp.FormStep1.Panel1.phone", NullValueHandling = NullValueHandling.Ignore)]
        public FormField Phone { get; set; }

        [JsonProperty("fssp.FormStep1.Panel1.formatedResponse", NullValueHandling = NullValueHandling.Ignore)]
        public FormField FormatedResponse
        {
            get { return _formatedResponse; }
            set { _formatedResponse = value; }
        }

        [JsonProperty("fssp.FormStep1.Panel1.requested", NullValueHandling = NullValueHandling.Ignore)]
        public FormField Requested
        {
            get { return _requested; }
            set { _requested = value; }
        }
    }

    public class JudicalDebtCustomFormForm
    {
        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("content")]
        public JudicalDebtFormContent Content { get; set; }
    }

    public class JudicalDebtCustomForm : BaseCustomForm
    {
        /// <summary>
        /// After construction only the content FormFields are left to fill; submit component and
        /// event, default region, event number "0", Mnemonic and script name are the same on every
        /// instance.
        /// </summary>
        public JudicalDebtCustomForm()
        {
            SubmitComponent = "fssp.FormStep1.Panel1.button";
            SubmitEvent = "submit";
            UserSelectedRegion = CommonConsts.DefaultRegion;
            SubmitEventNumber = "0";
            Form = new JudicalDebtCustomFormForm();
            Form.Mnemonic = "a4ba2c3e-ea69-476a-b3e5-bc186a52b628";
            Form.Content = new JudicalDebtFormContent();
            // The Groovy assignment below dereferences FormContext and Groovy directly, so it
            // depends on the Context constructor creating both; otherwise it throws
            // NullReferenceException.
            Context = new Context();
            Context.FormContext.Groovy.Script = "groovy.fsspFetchBill";
        }

        [JsonProperty("form")]
        public JudicalDebtCustomFormForm Form { get; set; }

        [JsonProperty("context")]
        public Context Context { get; set; }
    }

    /// <summary>
    /// Unlike GibddFine, this class does not implement IComparable, so sorting a list of debts
    /// needs an explicit comparer.
    /// </summary>
    public class JudicalDebt : IParamDebt
    {
        private PaymentOld _payment;

        [JsonProperty("tempPayment")]
        public PaymentOld Payment
        {
            get { return _payment; }
            set { _payment = value; }
        }

        [JsonProperty("fkNumber")]
        public string FkNumber { get; set; }

        [JsonProperty("billId")]
        public string BillId { get; set; }

        [JsonProperty("debtorBirthDate")]
        public string DebtorBirthDate { get; set; }

        [JsonProperty("idDate")]
        public string IdDate { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        /// <summary>
        /// ActualityDate and BillDate are nullable DateTime values parsed by Newtonsoft; the other
        /// dates here, such as IdDate, RiseDate and IpDate, stay raw strings.
        /// </summary>
        [JsonProperty("actualityDate")]
        public DateTime? ActualityDate { get; set; }

        [JsonProperty("riseDate")]
        public string RiseDate { get; set; }

        [JsonProperty("ipshAdditionalAttrs")]
        public string IpshAdditionalAttributes { get; set; }

        /// <summary>
        /// ParamsKey and CacheDate are JsonIgnore and hold only values set in memory.
        /// </summary>
        [JsonIgnore]
        public string ParamsKey { get; set; }

        [JsonProperty("idNum")]
        public string IdNum { get; set; }

        [JsonProperty("idName")]
        public string IdName { get; set; }

        [JsonProperty("ospCode")]
        public string OspCode { get; set; }

        [JsonProperty("debtText")]
        public string DebtText { get; set; }

        /// <summary>
        /// DebtSum and DebtRestTotal are kept as text, while Amount and OriginalAmount are read as
        /// numbers.
        /// </summary>
        [JsonProperty("debtSum")]
        public string DebtSum { get; set; }

        [JsonProperty("spiShortName")]
        public string SpiShortName { get; set; }

        [JsonProperty("spiTelephone")]
        public string SpiTelephone { get; set; }

        [JsonProperty("divName")]
        public string DivName { get; set; }

        [JsonProperty("divAdr")]
        public string DivAdr { get; set; }

        [JsonProperty("debtRestTotal")]
        public string DebtRestTotal { get; set; }

        [JsonProperty("isPaid"), JsonConverter(typeof (JsonBoolConverter))]
        public bool IsPaid { get; set; }

        [JsonIgnore]
        public DateTime CacheDate { get; set; }

        [JsonProperty("uinFail"), JsonConverter(typeof(JsonBoolConverter))]
        public bool UinFale { get; set; }

        /// <summary>
        /// PaidIds carries a list of payment ids alongside the single paidId_* and linkedPaidId_*
        /// triples; each is a separate key, and nothing here keeps them consistent with one
        /// another.
        /// </summary>
        [JsonProperty("PaidIDs")]
        public List<string> PaidIds { get; set; }

        [JsonProperty("linkedPaidId_id")]
        public string LinkedPaidId { get; set; }

        [JsonProperty("linkedPaidId_amount")]
        public string LinkedPaidAmount { get; set; }

        [JsonProperty("linkedPaidId_date")]
        public string LinkedPaidDate { get; set; }

        [JsonProperty("paidId_id")]
        public string PaidId { get; set; }

        [JsonProperty("paidId_amount")]
        public string PaidAmount { get; set; }

        [JsonProperty("paidId_date")]
        public string PaidDate { get; set; }

        [JsonProperty("type")] 
        public string Type { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("ip")]
        public string Ip { get; set; }

        [JsonProperty("ipDate")]
        public string IpDate { get; set; }

        [JsonProperty("ipNum")]
        public string IpNum { get; set; }

        [JsonProperty("depName")]
        public string DepName { get; set; }

        [JsonProperty("spi")]
        public string Spi { get; set; }

        [JsonProperty("sourceApplication")]
        public string SourceApplication { get; set; }

        [JsonProperty("billName")]
        public string BillName { get; set; }

        [JsonProperty("billDate")]
        public DateTime? BillDate { get; set; }

        [JsonProperty("series")]
        public string Series { get; set; }

        [JsonProperty("supplierFullName")]
        public string SupplierFullName { get; set; }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        /// <summary>
        /// A nullable double read straight from JSON, unlike GibddFine, which stores this value as
        /// text; it is null when the key is absent or null.
        /// </summary>
        [JsonProperty("originalAmount")]
        public double? OriginalAmount { get; set; }

        [JsonProperty("document")]
        public Informers.FineDocument Document { get; set; }

        /// <summary>
        /// Linked fines are full GibddFine objects, so each one is deserialized with GibddFine's
        /// own key mappings and converters.
        /// </summary>
        [JsonProperty("links")]
        public List<GibddFine> Links { get; set; }
    }
}
