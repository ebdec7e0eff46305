using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// A catalogue service (passport) of a department with its sub-services.
    /// </summary>
    public class CatalogService
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("departmentId")]
        public string DepartmentId { get; set; }

        [JsonProperty("epguId")]
        public string EpguId { get; set; }

        [JsonProperty("services")]
        [SQLite.Ignore]
        public List<CatalogSubservice> Services { get; set; }
    }

    /// <summary>
    /// A sub-service; it counts as online when it is online itself or has an electronic queue.
    /// IsLast marks the last one of a shown list.
    /// </summary>
    public class CatalogSubservice
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("epguId")]
        public string EpguId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("online")]
        public bool Online { get; set; }

        [JsonProperty("hasEqueue")]
        public bool HasEqueue { get; set; }

        [JsonIgnore]
        public bool IsLast { get; set; }
    }
}
