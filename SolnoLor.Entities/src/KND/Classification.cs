/*
 * Binds a JSON object of string fields plus a riskCode, which is read through
 * DefaultStringEnumConverter into RiskType, and an optional noticeDate.
 */
using SolnoLor.Entities.JsonConverters;
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class Classification
    { 
        [JsonProperty("riskCode")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public RiskType RiskCode { get; set; }

        [JsonProperty("risk")]
        public string Risk { get; set; }

        [JsonProperty("kindOfInsp")]
        public string KindOfInsp { get; set; }

        [JsonProperty("controlType")]
        public string СontrolType { get; set; }

        [JsonProperty("noticeWay")]
        public string NoticeWay { get; set; }

        /// <summary>
        /// This property has no NullValueHandling setting, so unlike the dates in ApproveDoc or
        /// Reason a null value is still written as null.
        /// </summary>
        [JsonProperty("noticeDate")]
        public System.DateTime? NoticeDate { get; set; }

        [JsonProperty("spendingType")]
        public string SpendingType { get; set; }

        [JsonProperty("spendingDescription")]
        public string SpendingDescription { get; set; }
    }
}
