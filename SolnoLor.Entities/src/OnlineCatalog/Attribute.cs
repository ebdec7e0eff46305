/*
 * One titled key/value pair of catalog metadata; Passport.Info prints the Title and Value of each.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.OnlineCatalog
{
    public class Attribute
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("value")]
        public string Value { get; set; }
        [JsonProperty("key")]
        public string Key { get; set; }
    }
}
