/*
 * Reads the older payment shape used in payment history, where items sit inside a nested
 * paymentItems object and the three dates go through UnixDateTimeMilisecConverter instead of the
 * plain handling in Payment. PaymentItems exposes the inner list, so code written against
 * PaymentBase reads items from either shape the same way.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Payment
{
    public class PaymentOld : PaymentBase
    {
        /// <summary>
        /// PaymentData
        /// </summary>
        [JsonProperty("paymentItems")]
        public PaymentItemsWrapper PaymentItemsLegacy { get; set; }

        /// <summary>
        /// Дата создания платежа
        /// </summary>
        [JsonProperty("createTime")]
        [JsonConverter(typeof(UnixDateTimeMilisecConverter))]
        public override DateTime CreateTime { get; set; }

        /// <summary>
        /// Время оплаты
        /// </summary>
        [JsonProperty("payTime")]
        [JsonConverter(typeof(UnixDateTimeMilisecConverter))]
        public override DateTime? PayTime { get; set; }

        /// <summary>
        /// Дата/время обновления платежа.
        /// </summary>
        [JsonProperty("statusUpdated")]
        [JsonConverter(typeof(UnixDateTimeMilisecConverter))]
        public override DateTime StatusUpdated { get; set; }

        /// <summary>
        /// Позиции платежа из устаревшего формата
        /// </summary>
        public override List<PaymentItem> PaymentItems
        {
            get
            {
                // Null when the wrapper itself was absent from the payload.
                return PaymentItemsLegacy?.PaymentItems;
            }
            // Assignments are discarded; the items change only through PaymentItemsLegacy.
            set { }
        }
    }

    /// <summary>
    /// Inner object of the legacy paymentItems field, holding the actual list.
    /// </summary>
    public class PaymentItemsWrapper
    {
        [JsonProperty("paymentItems")]
        public List<PaymentItem> PaymentItems { get; set; }
    }

    /// <summary>
    /// Wrapper for the addAttrs field; PaymentItem.Attributes falls back to Attrs when its own list
    /// is null.
    /// </summary>
    public class PaymentAttrsWrappers
    {
        [JsonProperty("attrs")]
        public List<BaseDirectory> Attrs { get; set; }
    }
}
