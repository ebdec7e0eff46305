using System;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Payment
{
    /// <summary>
    /// Adds payer, gateway and card details to a payment.
    /// </summary>
    public class PaymentExtended : Payment
    {
        /// <summary>
        /// Плательщик
        /// </summary>
        [JsonProperty("payer")]
        public Payer Payer { get; set; }

        /// <summary>
        /// Информация о платёжном гейте
        /// </summary>
        [JsonProperty("payGate")]
        public BaseDirectory PayGate { get; set; }

        /// <summary>
        /// Дата оплаты
        /// </summary>
        [JsonProperty("payTime")]
        public DateTime PayTime { get; set; }

        /// <summary>
        /// Информация о кочестве транзакции карты
        /// </summary>
        [JsonProperty("cardTransactionInfo")]
        public CardTransactionInfo CardTransactionInfo { get; set; }
    }
}
