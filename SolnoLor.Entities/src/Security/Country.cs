using Newtonsoft.Json;

namespace SolnoLor.Entities.Security
{
    public class Country
    {
        [JsonProperty("codeCountry")]
        public string CodeCountry { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
