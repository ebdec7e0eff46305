using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Pushes
{
    public class RegistrationDeviceResponse : BaseResponse
    {
        [JsonProperty("mobileId")]
        public long MobileId { get; set; }
    }
}
