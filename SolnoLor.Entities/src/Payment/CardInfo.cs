namespace SolnoLor.Entities.Payment
{
    using Newtonsoft.Json;

    /// <summary>
    /// Сведения о банковской карте.
    /// </summary>
    public class CardInfo
    {
        /// <summary>
        /// Наименование банка-эмитента карты.
        /// </summary>
        [JsonProperty("emitentBankName")]
        public string EmitentBankName { get; set; }

        /// <summary>
        /// Код типа карты.
        /// </summary>
        [JsonProperty("cardTypeCode")]
        public string CardTypeCode { get; set; }

        /// <summary>
        /// Идентификационный номер эмитента карты.
        /// </summary>
        [JsonProperty("cardIin")]
        public string CardIin { get; set; }
    }
}
