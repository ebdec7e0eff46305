namespace SolnoLor.Entities.Orgs
{
    using System;
    using System.Collections.Generic;

    using Base;

    using JsonConverters;

    using Newtonsoft.Json;

    /// <summary>
    /// The power of attorney data.
    /// </summary>
    public class PowerOfAttorneyData : BaseResponse
    {
        /// <summary>
        /// Gets or sets power of attorney ID.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets subject context.
        /// </summary>
         [JsonProperty("subject_context", NullValueHandling = NullValueHandling.Ignore)]
        public SubjectContext SubjectContext { get; set; }

        /// <summary>
        /// Gets or sets  the revoked date.
        /// </summary>
        [JsonProperty("revoked", NullValueHandling = NullValueHandling.Ignore)]        
        [JsonConverter(typeof(DateTimeToDateConverter))]
        public DateTime? Revoked { get; set; }

        /// <summary>
        /// Gets or sets the expired date.
        /// </summary>
        [JsonProperty("expired", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeToDateConverter))]
        public DateTime Expired { get; set; }

        /// <summary>
        /// Gets or sets system name.
        /// </summary>
        [JsonProperty("system_name", NullValueHandling = NullValueHandling.Ignore)]
        public string SystemName { get; set; }

        /// <summary>
        /// Gets or sets date before which the authority is invalid.
        /// </summary>
        [JsonProperty("notbefore", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeToDateConverter))]
        public DateTime NotBefore { get; set; }

        /// <summary>
        /// Gets or sets list of objects with name - system_name pair.
        /// </summary>
        [JsonProperty("empowerment_list", NullValueHandling = NullValueHandling.Ignore)]
        public List<Empowerment> EmpowermentList { get; set; }
    }
}
