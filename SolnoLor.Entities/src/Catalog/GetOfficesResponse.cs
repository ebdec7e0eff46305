/*
 * A response listing offices as Place entries under the JSON field "places", with BaseResponse
 * error handling.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.OfflineServices;
using System.Collections.Generic;

namespace SolnoLor.Entities.Catalog
{
    public class GetOfficesResponse : BaseResponse
    {
        [JsonProperty("places")]
        public List<Place> Places { get; set; }
    }
}
