using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class AuthorizationVALNOZOResult : BaseResponse
    {
        [JsonProperty("secret")]
        public string Secret { get; set; }

        [JsonProperty("stateMarker")]
        public string StateMarker { get; set; }

        [JsonProperty("time")]
        public string Time { get; set; }
    }
}
