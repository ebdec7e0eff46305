/*
 * History list response whose payments arrive nested twice: the outer payments object wraps an
 * inner payments list of PaymentOld items.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Payment
{
    public class PaymentHistoryGetListResponse : BaseResponse
    {
        /// <summary>
        /// Payment numPages.
        /// </summary>
        [JsonProperty("numPages")]
        public int NumPages { get; set; }

        /// <summary>
        /// The total is kept as the raw string from the payload, with no numeric parsing.
        /// </summary>
        [JsonProperty("totalSum")]
        public string TotalSum { get; set; }

        /// <summary>
        /// Payment IPaymentsHasPayments
        /// </summary>
        [JsonProperty("payments")]
        public PaymentsPayments Payments { get; set; }
    }

    public class PaymentsPayments
    {
        /// <summary>
        /// Payment payments.
        /// </summary>
        [JsonProperty("payments")]
        public System.Collections.Generic.List<PaymentOld> Payments { get; set; }
    }
}
