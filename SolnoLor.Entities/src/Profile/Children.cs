using System;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// A child of the person, with the child's own documents.
    /// </summary>
    public class Children : BaseResponse
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int? Id { get; set; }

        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("middleName", NullValueHandling = NullValueHandling.Ignore)]
        public string MiddleName { get; set; }

        [JsonProperty("birthDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? BirthDate { get; set; }

        [JsonProperty("gender", NullValueHandling = NullValueHandling.Ignore)]
        public string Gender { get; set; }

        [JsonProperty("trusted", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Trusted { get; set; }

        [JsonProperty("snils", NullValueHandling = NullValueHandling.Ignore)]
        public string Snils { get; set; }

        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
        public string Inn { get; set; }

        [JsonProperty("linkCode", NullValueHandling = NullValueHandling.Ignore)]
        public string LinkCode { get; set; }

        [JsonProperty("updatedOn", NullValueHandling = NullValueHandling.Ignore)]
        public long? UpdatedOn { get; set; }

        [JsonProperty("documents", NullValueHandling = NullValueHandling.Ignore)]
        public Documents Documents { get; set; }
    }
}
