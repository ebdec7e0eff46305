/*
 * Top-level catalog response: a list of categories plus an update time, which the custom converter
 * parses with the "dd.MM.yyyy HH:mm" pattern.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.OnlineCatalog
{
    public class OnlineCatalogServicesResponse : BaseResponse
    {
        [JsonProperty("category")]
        public IList<Category> Category { get; set; }
        [JsonProperty("updated")]
        [JsonConverter(typeof(DateTimeWithFormatConverter), "dd.MM.yyyy HH:mm")]
        public System.DateTime Updated { get; set; }

    }
}
