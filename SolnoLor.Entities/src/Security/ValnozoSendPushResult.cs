using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class ValnozoSendPushResult : BaseResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
