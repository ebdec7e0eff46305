/*
 * Binds a JSON object with docId, docName, docNum and an optional docDate; docId goes through
 * DefaultStringEnumConverter into ApproveDocsIdType.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.KND
{
    public class ApproveDoc
    {
        [JsonProperty("docId")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public ApproveDocsIdType DocId { get; set; }

        [JsonProperty("docName")]
        public string DocName { get; set; }

        [JsonProperty("docNum")]
        public string DocNum { get; set; }

        /// <summary>
        /// A null DocDate is left out when writing, and a JSON null is skipped when reading.
        /// </summary>
        [JsonProperty("docDate", NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? DocDate { get; set; }
    }
}
