namespace SolnoLor.Entities.Payment
{
    using System.Collections.Generic;

    using Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Bill response.
    /// </summary>
    public class BillResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets bill.
        /// </summary>
        [JsonProperty("bill")]
        public BillDetails Bill { get; set; }

        /// <summary>
        /// Gets or sets bills.
        /// </summary>
        [JsonProperty("bills")]
        public List<BillDetails> Bills { get; set; }

        /// <summary>
        /// Gets or sets pay options.
        /// </summary>
        [JsonProperty("payOptions")]
        public List<PayOption> PayOptions { get; set; }

        /// <summary>
        /// Gets or sets whether modals is warning.
        /// </summary>
        [JsonProperty("warning")]
        public bool IsWarning { get; set; }

        /// <summary>
        /// Gets or sets whether has editable bill.
        /// </summary>
        [JsonProperty("hasEditableSumm")]
        public bool HasEditableSumm { get; set; }

        /// <summary>
        /// Gets or sets whether supplier not supported.
        /// </summary>
        [JsonProperty("hasUnidentifiedBills")]
        public bool IsSupplierNotSupported { get; set; }

        /// <summary>
        /// Gets or sets whether user has address.
        /// </summary>
        [JsonProperty("userHasAddress")]
        public bool IsUserHasAddress { get; set; }

        /// <summary>
        /// Creates new instance of <see cref="BillResponse"/> class.
        /// </summary>
        public BillResponse()
        {
            // Starts PayOptions as an empty list so a reply without payOptions still yields an
            // enumerable collection instead of null. Bill and Bills get no default and stay null
            // when their keys are absent from the reply.
            this.PayOptions = new List<PayOption>();
        } 
    }
}
