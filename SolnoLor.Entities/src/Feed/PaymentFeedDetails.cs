/*
 * Wraps a Payment object found under the JSON "payment" key.
 */
using Newtonsoft.Json;

using SolnoLor.Entities.Payment;

namespace SolnoLor.Entities.Feed
{
    public class PaymentFeedDetails
    {
        [JsonProperty("payment")]
        public Payment.Payment Payment { get; set; }
    }
}
