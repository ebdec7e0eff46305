namespace SolnoLor.Entities.Orgs
{
    using Newtonsoft.Json;

    /// <summary>
    /// The empowerment details.
    /// </summary>
    public class Empowerment
    {
        /// <summary>
        /// Gets or sets name.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets system name.
        /// </summary>
        [JsonProperty("system_name", NullValueHandling = NullValueHandling.Ignore)]
        public string SystemName { get; set; }
    }
}
