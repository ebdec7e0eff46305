using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// A department with its catalogue services.
    /// </summary>
    public class ServiceDepartment
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("largeImageUrl")]
        public string LargeImageUrl { get; set; }

        [JsonProperty("services")]
        public List<CatalogService> Services { get; set; }
    }
}
