/*
 * Lists short payment entries under the "list" key with two totals read as sent; neither total is
 * summed from the list here.
 */
namespace SolnoLor.Entities.Orders
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class OrderPaymentsShortInfoResponse
    {
        [JsonProperty("list")]
        public List<OrderPaymentShortInfo> OrderPayments { get; set; }

        /// <summary>
        /// Суммарная сумма платежей.
        /// </summary>
        [JsonProperty("total")]
        public double TotalSum { get; set; }
        
        /// <summary>
        /// Суммарная сумма по начислениям.
        /// </summary>
        [JsonProperty("originalTotal")]
        public double OriginalTotal { get; set; }
    }
}
