using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Banners
{
    /// <summary>
    /// A banner chosen for the user. The first parameter's value names what a tap opens (a screen,
    /// a service or a link, by BannerTapAction); the other parameters go with it.
    /// </summary>
    public class TargetingBanner : Banner
    {
        [JsonProperty("params")]
        public List<Param> Params { get; set; }

        [JsonProperty("action")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public BannerTapAction BannerTapAction { get; set; }

        [JsonIgnore]
        public string FirstParamValue => Params?.FirstOrDefault()?.Value;
    }

    public class Param
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// What a tap on a targeting banner does; unknown strings read as Unknown.
    /// </summary>
    public enum BannerTapAction
    {
        Unknown,
        Method,
        Service,
        Link
    }
}
