/*
 * One paid item, with id, a numeric amount, and fee and date kept as raw strings so this type does
 * not parse their format.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Payment
{
    public class PaidInfo
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("fee")]
        public string Fee { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }
    }
}
