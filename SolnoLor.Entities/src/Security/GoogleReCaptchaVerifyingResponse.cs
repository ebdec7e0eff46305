using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class GoogleReCaptchaVerifyingResponse : BaseResponse
    {
        [JsonProperty("success")]
        public bool IsSuccess { get; set; }
    }
}
