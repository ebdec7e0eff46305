/*
 * Returns debt totals only: the overall amount, total, original amount and document count. It also
 * gives the same three figures for each category under fine, zendatra, fssp, stateDuty and
 * account.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Informers
{
	public class InformerShortResponse : BaseResponse
	{
        [JsonProperty("result")]
        public InformerResultContainer Result { get; set; }
	}

    public class InformerResultContainer
    {
        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("originalAmount")]
        public double OriginalAmount { get; set; }

        [JsonProperty("totalDocs")]
        public int TotalDocs { get; set; }

        /// <summary>
        /// Each category is an InformerShortResult, so it has no totalDocs of its own. A category
        /// missing from the JSON stays null, so callers must check before reading it.
        /// </summary>
        [JsonProperty("fine")]
        public InformerShortResult Fine { get; set; }

        [JsonProperty("zendatra")]
        public InformerShortResult Zendatra { get; set; }

        [JsonProperty("fssp")]
        public InformerShortResult Fssp { get; set; }

        [JsonProperty("stateDuty")]
        public InformerShortResult StateDuty { get; set; }

        [JsonProperty("account")]
        public InformerShortResult Account { get; set; }
    }
}
