/*
 * Binds a reason entry whose reasonId is read through DefaultStringEnumConverter into a nullable
 * ReasonIdType, next to text fields, an optional date and two flags.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.KND
{
    public class Reason
    {
        [JsonProperty("reasonId")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public ReasonIdType? ReasonId { get; set; }

        [JsonProperty("reasonName")]
        public string ReasonName { get; set; }

        [JsonProperty("reasonText")]
        public string ReasonText { get; set; }

        /// <summary>
        /// A null ReasonDate is omitted when writing.
        /// </summary>
        [JsonProperty("reasonDate", NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? ReasonDate { get; set; }

        [JsonProperty("reasonTextShow")]
        public bool ReasonTextShow { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }
    }
}
