namespace SolnoLor.Entities.Orgs
{
    using System;

    using JsonConverters;

    using Newtonsoft.Json;

    using Profile;

    /// <summary>
    /// Организация: контакт.
    /// </summary>
    public class OrgContact : AbstractContact
    {
        /// <summary>
        /// Verifying state.
        /// </summary>
        private const string Verifying = "VERIFYING";

        /// <summary>
        /// Gets or sets the contact type.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public OrgContactType ContactType { get; set; }

        /// <summary>
        /// Gets or sets the state of check.
        /// </summary>
        [JsonProperty("vrfStu", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public ContactState? State { get; set; }

        /// <summary>
        /// Gets or sets whether value in verifying.
        /// </summary>
        [JsonProperty("vrfValStu", NullValueHandling = NullValueHandling.Ignore)]
        public string VerifyingState { get; set; }

        /// <summary>
        /// Gets whether the value in verifying state.
        /// </summary>
        [JsonIgnore]
        public bool VerifyingInProcess
        {
            // Calling Equals on the constant keeps this check from throwing when VerifyingState is
            // null, in which case it returns false. The comparison is ordinal and case-sensitive,
            // so only the exact uppercase value counts as verifying in process.
            get { return Verifying.Equals(VerifyingState); }
        }

        /// <summary>
        /// Gets or sets whether value in verifying state.
        /// </summary>
        [JsonProperty("verifyingValue", NullValueHandling = NullValueHandling.Ignore)]
        public string VerifyingProcessState { get; set; }
    }
}
