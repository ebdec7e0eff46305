using System;
using Newtonsoft.Json;

namespace SolnoLor.ContentProviders.Payment.Parameters
{
    /// <summary>
    /// Serialized into the Cmd query value of GetPaymentList; StartDate may be DateTime.MinValue
    /// when the caller gives no start date.
    /// </summary>
    public class GetPaymentListParameter
    {
        /// <summary>
        /// Put together endDate attribute
        /// </summary>
        [JsonProperty("endDate")]
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Put together itemsPerPage attribute
        /// </summary>
        [JsonProperty("itemsPerPage")]
        public int ItemsPerPage { get; set; }
        /// <summary>
        /// Put together pageNumber attribute
        /// </summary>
        [JsonProperty("pageNumber")]
        public int PageNumber { get; set; }
        /// <summary>
        /// Put together startDate attribute
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }
    }
}
