/*
 * Pairs a code with a name, bound to JSON keys code and name.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Orders
{
    public class StateOrgShortInfo
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
