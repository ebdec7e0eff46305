/*
 * Binds a named request parameter to a value or an attribute; Attribute reads the JSON "attr" key.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class RequestBinding
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("attr")]
        public string Attribute { get; set; }
    }
}
