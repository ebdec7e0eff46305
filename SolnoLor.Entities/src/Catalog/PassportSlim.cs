using Newtonsoft.Json;
using SolnoLor.Entities.OfflineServices;
using System.Collections.Generic;

namespace SolnoLor.Entities.Catalog
{
    public class PassportSlim
    {
        /// <summary>
        /// Null when the JSON omits the services key.
        /// </summary>
        [JsonProperty("services")]
        public List<CatalogSubservice> Services { get; set; }

        [JsonProperty("epguId")]
        public string EpguId { get; set; }

        /// <summary>
        /// "C" marks a passport without department info in the app.
        /// </summary>
        [JsonProperty("passportType")]
        public string PassportType { get; set; }
    }
}
