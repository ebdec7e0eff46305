/*
 * Returns an organization's risk count, bound from the orgRiskCount key to risksCount, plus an
 * optional Code skipped when null.
 */
namespace SolnoLor.Entities.KNO
{
    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    public class KnoRisksCountInformerResponse : BaseResponse, IErrorCode
    {
        [JsonProperty("orgRiskCount")]
        public int risksCount { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
    }
}
