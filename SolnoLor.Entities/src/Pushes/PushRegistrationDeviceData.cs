using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.Pushes
{
    public class PushRegistrationDeviceData
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("osVersion")]
        public string OsVersion { get; set; }

        [JsonProperty("type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PushPlatformType Type { get; set; }

        [JsonProperty("uid")]
        public string Uid { get; set; }

        [JsonProperty("tokenVersion")]
        public int TokenVersion { get; set; }
    }
}
