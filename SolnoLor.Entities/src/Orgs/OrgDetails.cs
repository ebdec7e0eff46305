namespace SolnoLor.Entities.Orgs
{
    using System;
    using System.Collections.Generic;

    using Base;

    using JsonConverters;

    using Newtonsoft.Json;

    /// <summary>
    /// Сведения об Организации.
    /// </summary>
    public class OrgDetails : BaseOrgData
    {
        /// <summary>
        /// Gets or sets organization statuses.
        /// </summary>
        [JsonProperty("stateFacts", NullValueHandling = NullValueHandling.Ignore)]
        public IList<string> StateFacts { get; set; }
        
        /// <summary>
        /// Gets or sets the UID of resource in ETag.
        /// </summary>
        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        /// <summary>
        /// Gets or sets the taxpayer identification number.
        /// </summary>
        [JsonProperty("inn")]
        public string Inn { get; set; }

        /// <summary>
        /// Gets or sets the company's founder.
        /// </summary>
        [JsonProperty("leg")]
        public string Leg { get; set; }

        /// <summary>
        /// Gets or sets branches count.
        /// </summary>
        [JsonProperty("branchesCount")]
        public int BranchesCount { get; set; }

        /// <summary>
        /// Gets or sets the number of employees.
        /// </summary>
        [JsonProperty("staffCount")]
        public int StaffCount { get; set; }

        /// <summary>
        /// Gets or sets the date of creation.
        /// </summary>
        [JsonProperty("created", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeToDateConverter))]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// List of contacts.
        /// </summary>
        [JsonProperty("contacts", NullValueHandling = NullValueHandling.Ignore)]
        public BaseGetCollectionResponse<OrgContact> Contacts { get; set; }

        /// <summary>
        /// List of addresses.
        /// </summary>
        [JsonProperty("addresses", NullValueHandling = NullValueHandling.Ignore)]        
        public BaseGetCollectionResponse<OrgAddress> Addresses { get; set; }
    }
}
