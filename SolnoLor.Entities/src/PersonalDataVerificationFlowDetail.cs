/*
 * One document's step in a verification flow; name and status are read as enum values through a
 * string enum converter, and a null error is ignored instead of being assigned or written.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities
{
    public class PersonalDataVerificationFlowDetail
    {
        [JsonProperty("name")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public VerificationDocument Name { get; set; }
        [JsonProperty("status")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public VerificationStatus Status { get; set; }
        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public Error Error { get; set; }
    }
}
