/*
 * Holds a list of risks with a total count sent by the server; Total is read as sent and not
 * computed from Risks.
 */
namespace SolnoLor.Entities.KNO
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    public class KnoRisksListResponse : BaseResponse
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("risks")]
        public List<KnoRiskItem> Risks { get; set; }
    }

    /// <summary>
    /// Code and type enums are read through DefaultStringEnumConverter, while class, reason, object
    /// type and view stay raw strings; RiskDate is nullable and stays null when absent.
    /// </summary>
    public class KnoRiskItem
    {
        [JsonProperty("riskCode"), JsonConverter(typeof(JsonConverters.DefaultStringEnumConverter))]
        public RiskCode RiskCode { get; set; }

        [JsonProperty("riskName")]
        public string RiskName { get; set; }

        [JsonProperty("riskClass")]
        public string RiskClass { get; set; }

        [JsonProperty("riskReason")]
        public string RiskReason { get; set; }

        [JsonProperty("riskObjType")]
        public string RiskObjType { get; set; }

        [JsonProperty("riskObjView")]
        public string RiskObjView { get; set; }

        [JsonProperty("riskDate")]
        public DateTime? RiskDate { get; set; }

        /// <summary>
        /// The risk object's address is kept as one string, not split into parts.
        /// </summary>
        [JsonProperty("objAddress")]
        public string ObjAddress { get; set; }

        [JsonProperty("riskType"), JsonConverter(typeof(JsonConverters.DefaultStringEnumConverter))]
        public KnoRiskItemType RiskType { get; set; }

        [JsonProperty("frguCode")]
        public string FrguCode { get; set; }
    }
}
