using Newtonsoft.Json;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// A document a catalogue service needs: its type, how many copies and a description.
    /// </summary>
    public class Doc
    {
        [JsonProperty("docType")]
        public string DocType { get; set; }

        [JsonProperty("amount")]
        public int Amount { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
