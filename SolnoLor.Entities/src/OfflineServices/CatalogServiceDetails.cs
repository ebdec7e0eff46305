/*
 * Models the card of one catalogue service as read from JSON: the root class holds passport,
 * description, ordering, consulting and document sections, plus lists of state organisations,
 * places and extra attributes. Each section is its own small class, and some nest further, such as
 * description to reasons to reject reasons. Any section or list missing from the JSON stays null,
 * so readers must check each level.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// The card of a catalogue service: what it is, how to order it, the documents it needs, the
    /// organisations that render it and where.
    /// </summary>
    public class CatalogServiceDetails : BaseResponse
    {
        [JsonProperty("passport")]
        public ServicePassport Passport { get; set; }

        [JsonProperty("description")]
        public ServiceDescription Description { get; set; }

        [JsonProperty("ordering")]
        public ServiceOrdering Ordering { get; set; }

        [JsonProperty("consulting")]
        public ServiceConsulting Consulting { get; set; }

        [JsonProperty("docs")]
        public ServiceDocs Docs { get; set; }

        [JsonProperty("stateOrgs")]
        public List<ServiceStateOrg> StateOrgs { get; set; }

        [JsonProperty("places")]
        public List<Place> Places { get; set; }

        [JsonProperty("additionalAttributes")]
        public List<ServiceAttribute> AdditionalAttributes { get; set; }
    }

    /// <summary>
    /// Short title and an external id of the current service target.
    /// </summary>
    public class ServicePassport
    {
        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("currentServiceTargetExtId")]
        public string CurrentServiceTargetExtId { get; set; }
    }

    public class ServiceDescription
    {
        [JsonProperty("procedureTitle")]
        public string ProcedureTitle { get; set; }

        /// <summary>
        /// Online, EserviceOnline and Gisdo read false when absent, the same as an explicit false.
        /// </summary>
        [JsonProperty("online")]
        public bool Online { get; set; }

        [JsonProperty("eserviceOnline")]
        public bool EserviceOnline { get; set; }

        [JsonProperty("gisdo")]
        public bool Gisdo { get; set; }

        /// <summary>
        /// Recipients is a list of strings while Results is a single string.
        /// </summary>
        [JsonProperty("recipients")]
        public List<string> Recipients { get; set; }

        [JsonProperty("results")]
        public string Results { get; set; }

        /// <summary>
        /// Reject reasons sit two levels down, so reading them needs
        /// Description?.ReasonsInfo?.RejectReasons?.Description on the root.
        /// </summary>
        [JsonProperty("reasonsInfo")]
        public ServiceReasonsInfo ReasonsInfo { get; set; }

        [JsonProperty("paymentInfo")]
        public ServicePaymentInfo PaymentInfo { get; set; }

        [JsonProperty("timeTerm")]
        public ServiceTimeTerm TimeTerm { get; set; }
    }

    public class ServiceReasonsInfo
    {
        [JsonProperty("commonInfo")]
        public string CommonInfo { get; set; }

        [JsonProperty("rejectReasons")]
        public ServiceRejectReasons RejectReasons { get; set; }
    }

    public class ServiceRejectReasons
    {
        [JsonProperty("description")]
        public string Description { get; set; }
    }

    public class ServicePaymentInfo
    {
        [JsonProperty("payments")]
        public List<ServicePayment> Payments { get; set; }
    }

    public class ServicePayment
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Value is kept as text, so any amount in it must be parsed before arithmetic.
        /// </summary>
        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class ServiceTimeTerm
    {
        /// <summary>
        /// Terms is one string rather than a structured period.
        /// </summary>
        [JsonProperty("terms")]
        public string Terms { get; set; }
    }

    public class ServiceOrdering
    {
        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// InCommForms and OutCommForms are separate string lists, each null if absent.
        /// </summary>
        [JsonProperty("inCommForms")]
        public List<string> InCommForms { get; set; }

        [JsonProperty("outCommForms")]
        public List<string> OutCommForms { get; set; }
    }

    public class ServiceConsulting
    {
        [JsonProperty("appeal")]
        public string Appeal { get; set; }

        [JsonProperty("legalActs")]
        public ServiceLegalActs LegalActs { get; set; }

        /// <summary>
        /// Participants is a plain list of strings.
        /// </summary>
        [JsonProperty("participants")]
        public List<string> Participants { get; set; }
    }

    public class ServiceLegalActs
    {
        [JsonProperty("items")]
        public List<string> Items { get; set; }
    }

    public class ServiceDocs
    {
        /// <summary>
        /// InDocs and Scenarios are string lists; either may be null.
        /// </summary>
        [JsonProperty("inDocs")]
        public List<string> InDocs { get; set; }

        [JsonProperty("scenarios")]
        public List<string> Scenarios { get; set; }
    }

    public class ServiceStateOrg
    {
        /// <summary>
        /// Id is a string, so ids are compared as text.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }

    /// <summary>
    /// A named extra attribute of the service; the value may be text, a number or a flag.
    /// </summary>
    public class ServiceAttribute
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Newtonsoft fills an object property with string, long, double or bool for primitives and
        /// a JToken for objects and arrays, so callers must test the runtime type.
        /// </summary>
        [JsonProperty("value")]
        public object Value { get; set; }
    }
}
