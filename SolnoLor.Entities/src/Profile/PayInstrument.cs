using Newtonsoft.Json;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// A saved payment instrument of the user (a bank card and the like).
    /// </summary>
    public class PayInstrument
    {
        [JsonProperty("instrumentId")]
        public int InstrumentId { get; set; }

        [JsonProperty("instrumentName")]
        public string InstrumentName { get; set; }

        [JsonProperty("payMethod")]
        public PayMethod PayMethod { get; set; }

        [JsonProperty("cardInfo")]
        public CardInfo CardInfo { get; set; }
    }

    public class PayMethod
    {
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
