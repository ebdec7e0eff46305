using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class ConsentsResponse : BaseResponse
    {
        [JsonProperty("elements")]
        public List<ConsentsActiveAndRevokeList> Elements { get; set; }
    }
}
