/*
 * Shapes the JSON body that PaymentContentProvider.CreatePaymentInternal sends to create a
 * payment. The body holds an order with hash, pay method, system and instrument, plus a single
 * order item or a list of them and extra attributes. Properties marked NullValueHandling.Ignore
 * are left out of the JSON when null, so optional fields that are not set never reach the server.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SolnoLor.ContentProviders.Payment.Parameters
{
    public class PaymentOrderItemsList
    {
        [JsonProperty("paymentOrderItems", NullValueHandling = NullValueHandling.Ignore)]
        public List<PaymentOrderItem> PaymentOrderItems { get; set; }
    }

    public class PaymentCreateParameter
    {
        [JsonProperty("interfaceTypeCode", NullValueHandling = NullValueHandling.Ignore)]
        public string InterfaceTypeCode { get; set; }

        /// <summary>
        /// Has no NullValueHandling, so a missing order is still written, as "paymentOrder": null.
        /// </summary>
        [JsonProperty("paymentOrder")]
        public PaymentOrder PaymentOrder { get; set; }

        [JsonProperty("paymentOrderItem", NullValueHandling = NullValueHandling.Ignore)]
        public PaymentOrderItem PaymentOrderItem { get; set; }

        /// <summary>
        /// CreatePayment sets InterfaceTypeCode to the mobile code only when this list is null.
        /// </summary>
        [JsonProperty("paymentOrderItemList", NullValueHandling = NullValueHandling.Ignore)]
        public PaymentOrderItemsList PaymentOrderItems { get; set; }

        [JsonProperty("ipshAdditionalAttrs", NullValueHandling = NullValueHandling.Ignore)]
        public string IpshAdditionalAttrs { get; set; }

        [JsonProperty("itemIpshAdditionalAttrs", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string,string> ItemIpshAdditionalAttrs { get; set; }
    }

    public class PaymentOrder
    {
        [JsonProperty("hash")]
        public string Hash { get; set; }

        [JsonProperty("payMethodCode")]
        public string PayMethodCode { get; set; }

        [JsonProperty("paySystemCode")]
        public string PaySystemCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "payInstrumentCode")]
        public string PayInstrumentCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "paymentInstrumentId")]
        public string PayInstrumentId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "expectedFee")]
        public decimal? ExpectedFee { get; set; }
    }
}
