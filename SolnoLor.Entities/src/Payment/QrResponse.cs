namespace SolnoLor.Entities.Payment
{
    using System.Collections.Generic;

    using Base;

    using JsonConverters;

    using Newtonsoft.Json;

    /// <summary>
    /// Retrieves a machine-readable codes on the bill.
    /// </summary>
    public class QrResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets content.
        /// </summary>
        [JsonConverter(typeof(AttributeValueToDictionaryConverter))]
        [JsonProperty("content")]
        public Dictionary<string, string> Attrs { get; set; }
    }
}
