/*
 * Wraps the order details found under the JSON "order" key.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Feed
{
    public class OrderFeedDetails
    {
        [JsonProperty("order")]
        public OrderFeedItemDetails Order { get; set; }
    }
}
