namespace SolnoLor.Entities.Orders
{
    using Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Service response order.
    /// </summary>
    public class OrderDetailsResponse : BaseResponse                                        
    {
        /// <summary>
        /// Gets or sets information about the order.
        /// </summary>
        [JsonProperty("order", NullValueHandling = NullValueHandling.Ignore)]
        public Order Order { get; set; }
    }
}
