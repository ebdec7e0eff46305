using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// An identity document of the person or a child; a document without Id is not saved yet.
    /// </summary>
    public class Document : BaseResponse
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int? Id { get; set; }

        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(DefaultStringEnumConverter))]
        public DocumentType Type { get; set; }

        [JsonProperty("vrfStu", NullValueHandling = NullValueHandling.Ignore)]
        public string VrfStu { get; set; }

        [JsonProperty("series", NullValueHandling = NullValueHandling.Ignore)]
        public string Series { get; set; }

        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)]
        public string Number { get; set; }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("issueId", NullValueHandling = NullValueHandling.Ignore)]
        public string IssueId { get; set; }

        [JsonProperty("issuedBy", NullValueHandling = NullValueHandling.Ignore)]
        public string IssuedBy { get; set; }

        [JsonProperty("issueDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? IssueDate { get; set; }

        [JsonProperty("expiryDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ExpiryDate { get; set; }

        [JsonProperty("stateFacts", NullValueHandling = NullValueHandling.Ignore)]
        public IList<string> StateFacts { get; set; }

        [JsonProperty("actNo", NullValueHandling = NullValueHandling.Ignore)]
        public string ActNo { get; set; }

        [JsonProperty("actDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ActNumberIssueDate { get; set; }

        /// <summary>
        /// An identity document: the Russian passport, the foreign citizen's passport or the
        /// residence document (MVL).
        /// </summary>
        [JsonIgnore]
        public bool IsDul => Type == DocumentType.Passport || Type == DocumentType.ForeignCitizenPassport || Type == DocumentType.MVL;

        [JsonIgnore]
        public bool IsVerified => VrfStu == "VERIFIED";
    }
}
