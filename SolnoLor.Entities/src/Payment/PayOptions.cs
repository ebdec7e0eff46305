namespace SolnoLor.Entities.Payment
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    /// <summary>
    /// Complex type, which contains pay options.
    /// </summary>
    public class PayOptions
    {
        /// <summary>
        /// Service payment options.
        /// </summary>
        [JsonProperty("payOptions")]
        public List<PayOption> Options { get; set; }

        /// <summary>
        /// Creates new instance of <see cref="PayOptions"/> class.
        /// </summary>
        public PayOptions()
        {
            // Starts with an empty list so callers can enumerate Options without a null check; a
            // JSON reply carrying payOptions replaces or fills it.
            this.Options = new List<PayOption>();
        }
    }
}
