namespace SolnoLor.Entities.Payment
{
    using Newtonsoft.Json;

    /// <summary>
    /// Complex type, containing the result of submitting a money transfer.
    /// </summary>
    public class PaymentResult
    {
        /// <summary>
        /// Gets or sets unique identifier of money transfering.
        /// </summary>
        [JsonProperty("paymentId")]
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets method of interaction with payment system.
        /// </summary>
        [JsonProperty("interactionTypeCode")]
        public string InteractionTypeCode { get; set; }

        /// <summary>
        /// Gets or sets address of form of payment system.
        /// </summary>
        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets method for submitting a request to payment system.
        /// </summary>
        [JsonProperty("httpMethodCode")]
        public string HttpMethodCode { get; set; }

        /// <summary>
        /// Gets or sets the storage window form of payment system.
        /// </summary>
        [JsonProperty("formTarget")]
        public string FormTarget { get; set; }

        /// <summary>
        /// Gets or sets form parameters of payment system.
        /// </summary>
        [JsonProperty("params")]
        public PaymentAttributes Attributes { get; set; }

        /// <summary>
        /// Unique identifier multipayment.
        /// </summary>
        [JsonProperty("multipaymentId")]
        public long MultipaymentId { get; set; }
    }
}
