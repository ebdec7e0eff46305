/*
 * Maps a JSON object with "value", "code" and "name" keys, where the value stays an untyped
 * object.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities
{
    public class BaseDirectory
    {
        [JsonProperty ("value")]
        public object Value { get; set; }
        [JsonProperty ("code")]
        public string Code { get; set; }
        [JsonProperty ("name")]
        public string Name { get; set; }
    }
}
