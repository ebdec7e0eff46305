/*
 * Extends RegionEntry with a time zone and the source of detection, both kept as strings, so it
 * also gets Title.
 */
namespace SolnoLor.Entities.Map
{
    using Newtonsoft.Json;

    public class DetectRegionResult : RegionEntry
    {
        [JsonProperty("timeZone")]
        public string TimeZone { get; set; }

        [JsonProperty("detectedBy")]
        public string DetectedBy { get; set; }
    }
}
