using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// A page of catalogue services with the total count.
    /// </summary>
    public class CatalogServices : BaseResponse
    {
        [JsonProperty("items")]
        public List<CatalogService> Items { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }
    }
}
