using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class DictCountriesResponse : BaseResponse
    {
        [JsonProperty("countries")]
        public List<Country> Countries { get; set; }
    }
}
