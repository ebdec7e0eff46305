using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Support
{
    public class FaqChildsResponse : BaseResponse
    {
        [JsonProperty("content")]
        public List<FaqChild> Content { get; set; }
    }
}
