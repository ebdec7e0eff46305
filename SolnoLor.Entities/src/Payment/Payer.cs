using Newtonsoft.Json;

namespace SolnoLor.Entities.Payment
{
    /// <summary>
    /// Payer identity for a payment; the name is split into given name, middle name and surname
    /// fields.
    /// </summary>
    public class Payer
    {
        /// <summary>
        /// Имя плательщика
        /// </summary>
        [JsonProperty("payerName")]
        public string PayerName { get; set; }

        /// <summary>
        /// Отчесство плательщика
        /// </summary>
        [JsonProperty("payerMiddleName")]
        public string PayerMiddleName { get; set; }

        /// <summary>
        /// Фамилия плательщика
        /// </summary>
        [JsonProperty("payerSurname")]
        public string PayerSurname { get; set; }

        /// <summary>
        /// Адрес плательщика
        /// </summary>
        [JsonProperty("payerAddress")]
        public PayerAddress PayerAddress { get; set; }

        /// <summary>
        /// ИНН плательщика
        /// </summary>
        [JsonProperty("payerInn")]
        public string PayerInn { get; set; }
    }
}
