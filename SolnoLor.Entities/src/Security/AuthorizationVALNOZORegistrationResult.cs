using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class AuthorizationVALNOZORegistrationResult : BaseResponse
    {
        [JsonProperty("registrationToken")]
        public string RegistrationToken { get; set; }

        [JsonProperty("requestId")]
        public string RequestId { get; set; }
    }
}
