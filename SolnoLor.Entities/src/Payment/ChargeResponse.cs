namespace SolnoLor.Entities.Payment
{
    using System.Collections.Generic;

    using Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Charge response.
    /// </summary>
    public class ChargeResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets request id.
        /// </summary>
        [JsonProperty("requestId")]
        public int RequestId { get; set; }

        /// <summary>
        /// Gets or sets numbers of bills.
        /// </summary>
        [JsonProperty("bills")]
        public IList<Charge> Bills { get; set; }

        /// <summary>
        /// Gets or sets pages count.
        /// </summary>
        [JsonProperty("numPages")]
        public int NumPages { get; set; }
    }
}
