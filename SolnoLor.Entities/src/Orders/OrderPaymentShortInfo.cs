/*
 * Pairs an order id and uin with a payment sum held as a double, zero when absent.
 */
namespace SolnoLor.Entities.Orders
{
    using Newtonsoft.Json;

    public class OrderPaymentShortInfo
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("uin")]
        public string Uin { get; set; }

        [JsonProperty("sum")]
        public double Sum { get; set; }
    }
}
