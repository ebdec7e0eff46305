using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class PaymentInstrumentsResponse : BaseResponse
    {
        [JsonProperty("payInstruments")]
        public List<PayInstrument> PayInstruments { get; set; }
    }
}
