/*
 * Department record used both for JSON and a local SQLite table.
 */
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

        [JsonProperty("smallImageUrl")]
        public string SmallImageUrl { get; set; }

        /// <summary>
        /// SQLite skips this column, so a department loaded from the database has Services null
        /// until filled separately.
        /// </summary>
        [JsonProperty("services")]
        [SQLite.Ignore]
        public List<CatalogService> Services { get; set; }
    }
}
