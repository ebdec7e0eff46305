namespace SolnoLor.Entities.Orgs
{
    using System;

    using JsonConverters;

    using Newtonsoft.Json;

    using Profile;

    /// <summary>
    /// The address.
    /// </summary>
    public class OrgAddress : AbstractAddress
    {
        /// <summary>
        /// Gets or sets the address type.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public OrgAddressType Type { get; set; }
    }
}
