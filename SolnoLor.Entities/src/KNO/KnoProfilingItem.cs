/*
 * Describes one profiling entry for an order: the agency it belongs to, the order's status and
 * risk counts for the agency and the organization.
 */
namespace SolnoLor.Entities.KNO
{
    using Newtonsoft.Json;

    public class KnoProfilingItem
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("feedId")]
        public string FeedId { get; set; }

        [JsonProperty("agencyId")]
        public long AgencyId { get; set; }

        [JsonProperty("agencyName")]
        public string AgencyName { get; set; }

        /// <summary>
        /// Status, final flag and both risk counts are nullable, so a missing or null key stays
        /// null instead of turning into zero or false.
        /// </summary>
        [JsonProperty("orderStatus")]
        public KnoMandatoryStatus? OrderStatus { get; set; }

        [JsonProperty("finalStatus")]
        public bool? FinalStatus { get; set; }

        /// <summary>
        /// Количество рисков ведомства
        /// </summary>
        [JsonProperty("riskCount")]
        public int? RiskCount { get; set; }

        [JsonProperty("orgRiskCount")]
        public int? OrgRiskCount { get; set; }

        [JsonProperty("orgRiskName")]
        public string OrgRiskName { get; set; }

        [JsonProperty("orgRiskClass")]
        public string OrgRiskClass { get; set; }
    }
}
