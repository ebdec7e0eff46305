namespace SolnoLor.Entities.Orders
{
    using System.Collections.Generic;

    using Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Response order list.
    /// </summary>
    public class OrderListResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets list of orders.
        /// </summary>
        [JsonProperty("order", NullValueHandling = NullValueHandling.Ignore)]
        public List<Order> Orders { get; set; }

        /// <summary>
        /// Gets or sets the total number of orders for the request.
        /// </summary>
        [JsonProperty("total", NullValueHandling = NullValueHandling.Ignore)]
        public int Total { get; set; }
    }
}
