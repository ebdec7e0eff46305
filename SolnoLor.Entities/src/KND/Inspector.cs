/*
 * Maps an object with an inspector's name and position and an isMain flag, which is false when
 * absent.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class Inspector
    {
        [JsonProperty("inspectorName")]
        public string InspectorName { get; set; }

        [JsonProperty("inspectorPosition")]
        public string InspectorPosition { get; set; }

        [JsonProperty("isMain")]
        public bool IsMain { get; set; }
    }
}
