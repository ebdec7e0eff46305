/*
 * Describes a commission list request for one bill: an interface type code, the bill's per-summ
 * amounts, a show-all flag and a device id. A PaymentOrderItem nests BillSummParameter entries.
 * PaymentCreateParameter also uses PaymentOrderItem, both as its single item and inside its item
 * list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolnoLor.ContentProviders.Payment.Parameters
{
    public class ComissionListParameter
    {
        [JsonProperty("interfaceTypeCode")]
        public string InterfaceTypeCode { get; set; }

        [JsonProperty("paymentOrderItem")]
        public PaymentOrderItem PaymentOrderItem { get; set; }

        [JsonProperty("showAll")]
        public bool ShowAll { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }
    }

    public class BillSummParameter
    {
        public BillSummParameter()
        {

        }

        public BillSummParameter(decimal amount, string summId)
        {
            Amount = amount;
            SummId = summId;
        }

        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("summId")]
        public string SummId { get; set; }
    }

    public class PaymentOrderItem
    {
        [JsonProperty("billId")]
        public long BillId { get; set; }

        [JsonProperty("billSumms")]
        public List<BillSummParameter> BillSumms { get; set; }

        /// <summary>
        /// Starts with an empty list, so callers can add summs at once and the JSON holds [] rather
        /// than null when none are added.
        /// </summary>
        public PaymentOrderItem()
        {
            BillSumms = new List<BillSummParameter>();
        }
    }

}
