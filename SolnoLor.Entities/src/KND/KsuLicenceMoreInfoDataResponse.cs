/*
 * Binds a signature check result: text fields, a status read through DefaultStringEnumConverter
 * into VerifyResponseStatus, and a nested SignData object, on top of BaseResponse.
 */
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;
using Newtonsoft.Json;

namespace SolnoLor.Entities.KND
{
    public class SignVerifyResponse : BaseResponse
    {
        [JsonProperty("resultText")]
        public string ResultText { get; set; }

        /// <summary>
        /// The date is kept as the raw string from the payload and is not parsed.
        /// </summary>
        [JsonProperty("reportDate")]
        public string ReportDate { get; set; }

        [JsonProperty("thumbprint")]
        public string Thumbprint { get; set; }

        [JsonProperty("inputDataHash")]
        public string InputDataHash { get; set; }

        [JsonProperty("status")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public VerifyResponseStatus Status { get; set; }

        /// <summary>
        /// The "data" key binds to a SignData object and stays null when the key is absent.
        /// </summary>
        [JsonProperty("data")]
        public SignData SignData { get; set; }
    }

    /// <summary>
    /// The validity bounds notAfter and notBefore are also kept as strings, not DateTime.
    /// </summary>
    public class SignData
    {
        [JsonProperty("notAfter")]
        public string NotAfter { get; set; }

        [JsonProperty("notBefore")]
        public string NotBefore { get; set; }

        [JsonProperty("serial")]
        public string Serial { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("issuer")]
        public string Issuer { get; set; }
    }
}
