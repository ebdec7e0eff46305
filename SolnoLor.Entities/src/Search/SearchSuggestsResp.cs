using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Search
{
    public class SearchSuggestsResp : BaseResponse
    {
        [JsonProperty("suggests")]
        public List<SearchSuggest> Suggests { get; set; }
    }
}
