/*
 * JSON shape for a map layer's code, title and icon, plus a local selection flag.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Map
{
    public class MapLayer
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("icon")]
        public string Icon { get; set; }

        /// <summary>
        /// Never read from or written to JSON; it only holds UI selection state.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected { get; set; }
    }
}
