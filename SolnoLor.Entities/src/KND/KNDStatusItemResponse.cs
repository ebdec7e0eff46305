/*
 * One status entry: statusCode is read through DefaultStringEnumConverter into KndInspStatus,
 * together with a display name and a count that defaults to 0.
 */
using SolnoLor.Entities.JsonConverters;
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class KNDStatusItemResponse
    {
        [JsonProperty("statusCode")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public KndInspStatus Status { get; set; }

        [JsonProperty("statusName")]
        public string StatusName { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }
    }
}
