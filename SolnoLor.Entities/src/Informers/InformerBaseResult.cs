/*
 * Holds debt totals: an amount, a total and an original amount. InformerBaseResult adds a document
 * count on top of these.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Informers
{
    public class InformerShortResult
    {
        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("originalAmount")]
        public double OriginalAmount { get; set; }
    }

	public class InformerBaseResult : InformerShortResult
	{
		[JsonProperty("totalDocs")]
		public int TotalDocs { get; set; }
	}
}
