namespace SolnoLor.Entities.Orgs
{
    using System.Collections.Generic;

    using Base;

    using JsonConverters;

    using Newtonsoft.Json;

    /// <summary>
    /// Provides information about employee.
    /// </summary>
    public class EmployeeAttributes : BaseResponse, IErrorCode, IErrorMessage
    {
        /// <summary>
        /// Gets or sets the statement state.
        /// </summary>
        [JsonProperty("stateFacts", NullValueHandling = NullValueHandling.Ignore)]
        public IList<string> StateFacts { get; set; }

        /// <summary>
        /// Gets or sets the UID of resource in ETag.
        /// </summary>
        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        /// <summary>
        /// Gets or sets the id of the employee in the table PRNOID.
        /// </summary>
        [JsonProperty("prnOid", NullValueHandling = NullValueHandling.Ignore)]
        public long PrnOid { get; set; }

        /// <summary>
        /// Gets or sets id of related organisation.
        /// </summary>
        [JsonProperty("orgOid", NullValueHandling = NullValueHandling.Ignore)]
        public long OrgOid { get; set; }

        /// <summary>
        /// Gets or sets whether employee is chief in organization.
        /// </summary>
        [JsonProperty("chief", NullValueHandling = NullValueHandling.Ignore)]
        public bool Chief { get; set; }

        /// <summary>
        /// Gets or sets the position of employee.
        /// </summary>
        [JsonProperty("position", NullValueHandling = NullValueHandling.Ignore)]
        public string Position { get; set; }

        /// <summary>
        /// Gets or sets the corporate contact.
        /// </summary>
        [JsonProperty("corporateContact", NullValueHandling = NullValueHandling.Ignore)]
        public string CorporateContact { get; set; }

        /// <summary>
        /// Gets or sets the corporate phone.
        /// </summary>
        [JsonProperty("corporatePhone", NullValueHandling = NullValueHandling.Ignore)]
        public string CorporatePhone { get; set; }

        /// <summary>
        /// Gets or sets the organisation ID to which the employee is attached.
        /// </summary>
        [JsonProperty("brhOid", NullValueHandling = NullValueHandling.Ignore)]
        public long BrhOid { get; set; }

        /// <summary>
        /// Gets or sets whether the block is employee.
        /// </summary>
        [JsonProperty("blocked", NullValueHandling = NullValueHandling.Ignore)]
        public bool Blocked { get; set; }

        /// <summary>
        /// Gets or sets the message code.
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets power of attorney count.
        /// </summary>
        [JsonProperty("powerOfAttorneyCount", NullValueHandling = NullValueHandling.Ignore)]
        public int PowerOfAttorneyCount { get; set; }
    }
}
