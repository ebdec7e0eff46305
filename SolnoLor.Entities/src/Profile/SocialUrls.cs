/*
 * Holds bind entries read through JsonObjectToDictionaryConverter, so only scalar values in the
 * binds object survive, each as a string.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;
using System.Collections.Generic;

namespace SolnoLor.Entities.Profile
{
    public class SocialUrls
    {
        [JsonProperty("binds", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonObjectToDictionaryConverter))]
        public Dictionary<string, string> Binds { get; set; }
    }
}
