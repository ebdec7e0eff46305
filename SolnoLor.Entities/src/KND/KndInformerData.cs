/*
 * Counter data for one informer tab, read on top of BaseResponse and exposing Code through
 * IErrorCode; it holds past, current and upcoming amounts alongside matching totals.
 */
namespace SolnoLor.Entities.KND
{
    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    public class KndInformerData : BaseResponse, IErrorCode
    {
        /// <summary>
        /// Null values are skipped both ways: a null in JSON leaves the property at its default,
        /// and a null Code is left out when serializing.
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("tab", NullValueHandling = NullValueHandling.Ignore)]
        public KndType Type { get; set; }

        /// <summary>
        /// The JSON key amountLast is bound to AmountPast, while its total counterpart keeps the
        /// name TotalLast.
        /// </summary>
        [JsonProperty("amountLast", NullValueHandling = NullValueHandling.Ignore)]
        public int AmountPast { get; set; }

        [JsonProperty("amountCurrent", NullValueHandling = NullValueHandling.Ignore)]
        public int AmountCurrent { get; set; }

        [JsonProperty("amountUpcoming", NullValueHandling = NullValueHandling.Ignore)]
        public int AmountUpcoming { get; set; }

        [JsonProperty("totalLast", NullValueHandling = NullValueHandling.Ignore)]
        public int TotalLast { get; set; }

        [JsonProperty("totalCurrent", NullValueHandling = NullValueHandling.Ignore)]
        public int TotalCurrent { get; set; }

        [JsonProperty("totalUpcoming", NullValueHandling = NullValueHandling.Ignore)]
        public int TotalUpcoming { get; set; }
    }
}
