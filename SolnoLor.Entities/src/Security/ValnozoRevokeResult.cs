using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class ValnozoRevokeResult : BaseResponse
    {
        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }
    }
}
