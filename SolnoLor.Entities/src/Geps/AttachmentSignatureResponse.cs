/*
 * Carries the result of checking an attachment's signature. It holds the result text and
 * certificate status, the report time, the thumbprint, the input data hash, a sign status enum,
 * and certificate details in AttachmentSignatureData. Dates arrive as strings in fixed
 * dot-separated patterns. DateTimeWithFormatConverter parses them and gets each pattern through
 * the attribute's constructor arguments.
 */
using System;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Orders;

namespace SolnoLor.Entities.Geps
{
    public class AttachmentSignatureResponse : BaseResponse
    {
        [JsonProperty("resultText")]
        public string ResultText { get; set; }

        [JsonProperty("certStatus")]
        public string CertStatus { get; set; }

        /// <summary>
        /// This pattern includes the time of day. The certificate validity dates below use a
        /// date-only pattern.
        /// </summary>
        [JsonProperty("reportDate"), JsonConverter(typeof(DateTimeWithFormatConverter), "yyyy.MM.dd HH:mm:ss")]
        public DateTime? ReportDate { get; set; }

        [JsonProperty("data")]
        public AttachmentSignatureData Data { get; set;}

        [JsonProperty("thumbprint")]
        public string Thumbprint { get; set; }

        [JsonProperty("inputDataHash")]
        public string InputDataHash { get; set; }

        /// <summary>
        /// The JSON key is status, but the property is SignStatus. DefaultStringEnumConverter maps
        /// the string onto the SignStatus enum.
        /// </summary>
        [JsonProperty("status"), JsonConverter(typeof(DefaultStringEnumConverter))]
        public SignStatus SignStatus { get; set; }
    }

    public class AttachmentSignatureData
    {
        [JsonProperty("notAfter"), JsonConverter(typeof(DateTimeWithFormatConverter), "yyyy.MM.dd")]
        public DateTime? NotAfter { get; set; }

        [JsonProperty("serial")]
        public string Serial { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("issuer")]
        public string Issuer { get; set; }

        [JsonProperty("notBefore"), JsonConverter(typeof(DateTimeWithFormatConverter), "yyyy.MM.dd")]
        public DateTime? NotBefore { get; set; }
    }
}
