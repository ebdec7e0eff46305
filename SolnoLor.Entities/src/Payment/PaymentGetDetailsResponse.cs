/*
 * Response carrying a single payment, read as Payment, alongside the fields inherited from
 * BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Payment
{
    public class PaymentGetDetailsResponse : BaseResponse
    {
        /// <summary>
        /// Платёж
        /// </summary>
        [JsonProperty("payment")]
        public Payment Payment { get; set; }
    }
}
