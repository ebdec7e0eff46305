using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Search
{
    public class SearchResultTab
    {
        [JsonProperty("epguType")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public EpguType EpguType { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }
    }
}
