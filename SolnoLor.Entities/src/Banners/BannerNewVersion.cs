using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Banners
{
    /// <summary>
    /// A disclaimer banner of the second version. Its button targets are key and value pairs; the
    /// first value names what the button opens (a service, a screen or a link, by Target).
    /// </summary>
    public class BannerNewVersion
    {
        [JsonProperty("level")]
        public BanerLevel Level { get; set; }

        [JsonProperty("target")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public TargetQuery Target { get; set; }

        [JsonProperty("messages")]
        public List<BannerMessageV2> Messages { get; set; }

        [JsonIgnore]
        public string FirstParamValue => Messages?.FirstOrDefault()?.Message?.Button?.Target?.FirstOrDefault()?.Value;
    }

    public enum TargetQuery
    {
        ApiService,
        ParallelNav,
        Href
    }
}
