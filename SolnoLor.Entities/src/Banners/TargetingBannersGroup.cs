using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Banners
{
    /// <summary>
    /// Targeting banners of one place in the app (Group, e.g. "dashboard_critical"). Each banner
    /// arrives as a JSON string.
    /// </summary>
    public class TargetingBannersGroup
    {
        [JsonProperty("group")]
        public string Group { get; set; }

        [JsonProperty("banners")]
        [JsonConverter(typeof(TargetingBannersArrayConverter))]
        public List<TargetingBanner> Banners { get; set; }
    }
}
