using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class AcceptConsentResult : BaseResponse
    {
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
