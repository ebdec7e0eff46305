using Newtonsoft.Json;

namespace SolnoLor.Entities.Pushes
{
    /// <summary>
    /// Settings of one registered device: whether it is active and whether it gets pushes.
    /// </summary>
    public class MobileDeviceConfig
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("activePush")]
        public bool ActivePush { get; set; }
    }
}
