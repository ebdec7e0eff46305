using Newtonsoft.Json;

namespace SolnoLor.Entities.Support
{
    /// <summary>
    /// Status of a support request event.
    /// </summary>
    public class Status
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("codename")]
        public string Codename { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("closed")]
        public bool Closed { get; set; }
    }
}
