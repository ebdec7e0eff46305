namespace SolnoLor.Entities.Payment
{
    using Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Payment options response.
    /// </summary>        
    public class PayOptionsResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets payment options.
        /// </summary>
        [JsonProperty("payOptions")]
        public PayOptions PayOptions { get; set; }
    }
}
