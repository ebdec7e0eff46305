/*
 * Builds the request body for submitting the GIBDD fines form. GibddCustomForm's constructor fixes
 * the submit settings, Mnemonic and Groovy script name and creates an empty content object, whose
 * FormField properties callers then fill. Content is serialized through CarsToFormConverter, and
 * Car instances are matched by Number and RegNumber.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Utilities;

namespace SolnoLor.Entities.CustomServices
{
    [JsonConverter(typeof (CarsToFormConverter))]
    public class GibddCustomFormContent : Base.BaseResponse
    {
        /// <summary>
        /// These four start as FormField(false) rather than null, so NullValueHandling.Ignore does
        /// not drop them: they are sent on every request unless set to null, while the other
        /// FormFields appear only once assigned.
        /// </summary>
        private FormField _emailSend = new FormField(false);
        private FormField _formatedResponse = new FormField(false);
        private FormField _phoneSend = new FormField(false);
        private FormField _requested = new FormField(false);

        /// <summary>
        /// JsonIgnore keeps Cars out of default property mapping, so any car data in the JSON has
        /// to be handled by the class's converter.
        /// </summary>
        [JsonIgnore]
        public List<Car> Cars { get; set; }

        /// <summary>
        /// The key is one literal string containing dots, written as a single flat property name
        /// rather than a nested path.
        /// </summary>
        [JsonProperty ("GibddFines.FormStep1.Panel1.vuNumber", NullValueHandling = NullValueHandling.Ignore)]
        public FormField DriveLicense { get; set; }

        [JsonProperty("GibddFines.FormStep1.Panel1.lastName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField LastName { get; set; }

        [JsonProperty("GibddFines.FormStep1.Panel1.firstName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField FirstName { get; set; }

        [JsonProperty("GibddFines.FormStep1.Panel1.middleName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField MiddleName { get; set; }

        [JsonProperty("GibddFines.FormStep1.Panel1.fullName", NullValueHandling = NullValueHandling.Ignore)]
        public FormField FullName { get; set; }

        [JsonProperty("GibddFines.FormStep1.Panel1.emailSend", NullValueHandling = NullValueHandling.Ignore)]
        public FormField EmailSend
        {
            get { return _emailSend; }
            set { _emailSend = value; }
        }

        [JsonProperty("GibddFines.FormStep1.Panel1.phoneSend", NullValueHandling = NullValueHandling.Ignore)]
        public FormField PhoneSend
        {
            get { return _phoneSend; }
            set { _phoneSend = value; }
        }

        [JsonProperty("GibddFines.FormStep1.Panel1.email", NullValueHandling = NullValueHandling.Ignore)]
        public FormField Email { get; set; }

        [JsonProperty("GibddFines.FormStep1.Panel1.phone", NullValueHandling = NullValueHandling.Ignore)]
        public FormField Phone { get; set; }

        [JsonProperty("GibddFines.FormStep1.Panel1.formatedResponse", NullValueHandling = NullValueHandling.Ignore)]
        public FormField FormatedResponse
        {
            get { return _formatedResponse; }
            set { _formatedResponse = value; }
        }

        [JsonProperty("GibddFines.FormStep1.Panel1.requested", NullValueHandling = NullValueHandling.Ignore)]
        public FormField Requested
        {
            get { return _requested; }
            set { _requested = value; }
        }
    }

    public class GibddCustomFormForm
    {
        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("content")]
        public GibddCustomFormContent Content { get; set; }
    }

    public class GibddCustomForm : BaseCustomForm
    {
        /// <summary>
        /// After construction only the content values are left to fill; the other settings are the
        /// same on every new instance.
        /// </summary>
        public GibddCustomForm()
        {
            SubmitComponent = "GibddFines.FormStep1.Panel1.button";
            SubmitEvent = "submit";
            UserSelectedRegion = CommonConsts.DefaultRegion;
            SubmitEventNumber = "0";
            Form = new GibddCustomFormForm();
            Form.Mnemonic = "4360325d-7870-4124-afbf-1344d0a9bc1f";
            Form.Content = new GibddCustomFormContent();
            // The next line dereferences FormContext and Groovy without creating them, so it
            // relies on Context's constructor having built both; otherwise it throws
            // NullReferenceException.
            Context = new Context();
            Context.FormContext.Groovy.Script = "groovy.gibddFetchBill";
        }

        [JsonProperty("form")]
        public GibddCustomFormForm Form { get; set; }

        [JsonProperty("context")]
        public Context Context { get; set; }
    }

    public class Car
    {
        public string Number { get; set; }
        public string RegNumber { get; set; }

        /// <summary>
        /// Порядковый номер машины в форме.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Two cars are equal when both Number and RegNumber match under CompareIgnoreCaseAndTrim;
        /// Index is not compared, so the same car at two positions in the form counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Car)
            {
                var c = obj as Car;
                return Extensions.StringExtensions.CompareIgnoreCaseAndTrim(c.Number, Number) && Extensions.StringExtensions.CompareIgnoreCaseAndTrim(c.RegNumber, RegNumber);
            }

            // For anything that is not a Car, including null, this falls to object reference
            // equality and yields false.
            return base.Equals(obj);
        }
    }
}
