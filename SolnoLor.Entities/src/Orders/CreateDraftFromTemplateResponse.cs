namespace SolnoLor.Entities.Orders
{
    using Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Creates new application message.
    /// </summary>
    public class CreateDraftFromTemplateResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets created order id.
        /// </summary>
        /// <value>
        /// Created order id.
        /// </value>
        [JsonProperty("id")]
        public string CreatedOrderId { get; set; }

        /// <summary>
        /// Gets or sets service title.
        /// </summary>
        [JsonProperty("serviceName")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets service target id.
        /// </summary>
        [JsonProperty("serviceTargetId")]
        public string TargetId { get; set; }

        /// <summary>
        /// Gets or sets service id.
        /// </summary>
        [JsonProperty("eserviceId")]
        public string EserviceId { get; set; }
    }
}
