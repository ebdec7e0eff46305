using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Pushes
{
    public class PushConfigurationDeviceData
    {
        [JsonProperty("mobileDeviceConfig")]
        public List<MobileDeviceConfig> MobileDeviceConfig { get; set; }
    }
}
