/*
 * Holds one current form value; Path is filled from the JSON "id" key, not from a "path" key.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class CurrentValue
    {
        [JsonProperty("id")]
        public string Path { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
