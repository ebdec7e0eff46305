/*
 * Result of signing order documents: text, certificate status, report time, signature data and a
 * sign status.
 */
using System;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.JsonConverters;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Orders
{
    public class OrderSignDocumentsResponse : BaseResponse
    {
        [JsonProperty("resultText")]
        public string ResultText { get; set; }

        [JsonProperty("certStatus")]
        public string CertStatus { get; set; }

        /// <summary>
        /// The converter is given the pattern yyyy.MM.dd HH:mm:ss: dots between date parts and a
        /// 24-hour clock.
        /// </summary>
        [JsonProperty("reportDate"), JsonConverter(typeof(DateTimeWithFormatConverter), "yyyy.MM.dd HH:mm:ss")]
        public DateTime? ReportDate { get; set; }

        [JsonProperty("data")]
        public AttachmentSignatureData Data { get; set; }

        /// <summary>
        /// The JSON key status maps to the SignStatus property.
        /// </summary>
        [JsonProperty("status"), JsonConverter(typeof(DefaultStringEnumConverter))]
        public SignStatus SignStatus { get; set; }
    }
}
