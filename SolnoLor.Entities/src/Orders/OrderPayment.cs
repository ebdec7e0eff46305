/*
 * Describes one payment of an order: paid and prior flags, description, source, uin, link and
 * payment id.
 */
namespace SolnoLor.Entities.Orders
{
    using Newtonsoft.Json;

    public class OrderPayment
    {
        [JsonProperty("isPaid")]
        public bool IsPaid { get; set; }

        [JsonProperty("prior")]
        public bool Prior { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }

        [JsonProperty("uin")]
        public string Uin { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("paymentId")]
        public string PaymentId { get; set; }

        /// <summary>
        /// Amount is never read from or written to JSON, so it stays null until code sets it.
        /// </summary>
        [JsonIgnore]
        public string Amount { get; set; }
    }
}
