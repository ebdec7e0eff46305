using System;
using System.Collections.Generic;

namespace SolnoLor.Entities.Payment
{
    /// <summary>
    /// Payment in the current format, where items are a flat list and timestamps use the default
    /// Json.NET date handling rather than the millisecond converter.
    /// </summary>
    public class Payment : PaymentBase
    {
        /// <summary>
        /// PaymentData
        /// </summary>
        [Newtonsoft.Json.JsonProperty("paymentItems")]
        public override List<PaymentItem> PaymentItems { get; set; }

        /// <summary>
        /// Время оплаты
        /// </summary>
        [Newtonsoft.Json.JsonProperty("payTime")]
        public override DateTime? PayTime { get; set; }

        /// <summary>
        /// Дата создания операции
        /// </summary>
        [Newtonsoft.Json.JsonProperty("createTime")]
        public override DateTime CreateTime { get; set; }

        /// <summary>
        /// Дата обновления операции
        /// </summary>
        [Newtonsoft.Json.JsonProperty("statusUpdated")]
        public override DateTime StatusUpdated { get; set; }
    }
}
