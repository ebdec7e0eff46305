namespace SolnoLor.Entities.Orgs
{
    using Newtonsoft.Json;

    /// <summary>
    /// The organization context.
    /// </summary>
    public class SubjectContext
    {
        /// <summary>
        /// Gets or sets organization name.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets chief of organization name.
        /// </summary>
        [JsonProperty("ceo_name", NullValueHandling = NullValueHandling.Ignore)]
        public string CeoName { get; set; }
    }
}
