/*
 * Maps a named response value onto a field and an attribute; the priority is kept as a string, not
 * a number.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class ResponseBinding
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("field")]
        public string Field { get; set; }

        [JsonProperty("attr")]
        public string Attribute { get; set; }

        [JsonProperty("priority")]
        public string Priority { get; set; }
    }
}
