/*
 * Wraps a list of service centers with a Size count read as sent, not derived from Elements.
 */
namespace SolnoLor.Entities.Map
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class ServiceCenterResponse
    {
        [JsonProperty("stateFacts")]
        public IList<string> StateFacts { get; set; }

        [JsonProperty("size")]
        public int Size { get; set; }

        [JsonProperty("elements")]
        public IList<ServiceCenter> Elements { get; set; }
    }
}
