/*
 * Holds the arguments of the messages-by-category request for JSON serialisation.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Geps
{
    /// <summary>
    /// Filter and paging of the messages-by-category request; unset values are left out.
    /// </summary>
    public class GetByCategoryParams
    {
        [JsonProperty("label", NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }

        /// <summary>
        /// LastMessage and LastDate are nullable longs, so a value of 0 is still sent; only null is
        /// dropped.
        /// </summary>
        [JsonProperty("lastMessage", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastMessage { get; set; }

        [JsonProperty("lastDate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastDate { get; set; }

        /// <summary>
        /// Limit follows the same rule, so a limit of 0 is written.
        /// </summary>
        [JsonProperty("limit", NullValueHandling = NullValueHandling.Ignore)]
        public int? Limit { get; set; }

        [JsonProperty("searchQuery", NullValueHandling = NullValueHandling.Ignore)]
        public string SearchQuery { get; set; }

        /// <summary>
        /// Being a nullable bool, false is still written; only null is left out.
        /// </summary>
        [JsonProperty("withCounts", NullValueHandling = NullValueHandling.Ignore)]
        public bool? WithCounts { get; set; }
    }
}
