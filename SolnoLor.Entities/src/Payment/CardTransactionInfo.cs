using Newtonsoft.Json;

namespace SolnoLor.Entities.Payment
{
    /// <summary>
    /// Card transaction identifiers returned for a paid payment.
    /// </summary>
    public class CardTransactionInfo
    {
        /// <summary>
        /// Статус RRN транзакции
        /// </summary>
        [JsonProperty("rrn")]
        public string Rrn { get; set; }

        /// <summary>
        /// Номер квитанции оплаты
        /// </summary>
        [JsonProperty("authCode")]
        public string AuthCode { get; set; }
    }
}
