namespace SolnoLor.Entities.Payment
{
    using Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Get payment result response.
    /// </summary>
    public class PaymentResultResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets payment result.
        /// </summary>
        [JsonProperty("content")]
        public PaymentResult PaymentResult { get; set; }
    }
}
