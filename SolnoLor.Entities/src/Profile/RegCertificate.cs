using Newtonsoft.Json;

namespace SolnoLor.Entities.Profile
{
    public class RegCertificate
    {
        [JsonProperty("series", NullValueHandling = NullValueHandling.Ignore)]
        public string Series { get; set; }

        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)]
        public string Number { get; set; }
    }
}
