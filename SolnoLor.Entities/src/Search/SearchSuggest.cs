using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Search
{
    public class SearchSuggest
    {
        [JsonProperty("category")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public CategoryType Category { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("icon")]
        public string Icon { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("navigationStr")]
        public string NavigationStr { get; set; }
    }
}
