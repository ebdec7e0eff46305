using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Payment
{
    /// <summary>
    /// Receipt payload; the file content is the Base64 string inside Data, with MimeType describing
    /// its type.
    /// </summary>
    public class PaymentGetReceiptPdfResponse : BaseResponse
    {
        /// <summary>
        /// Чек в формате PDF
        /// </summary>
        [JsonProperty("data")]
        public Data Data { get; set; }

        /// <summary>
        /// Media type of data
        /// </summary>
        [JsonProperty("mimeType")]
        public string MimeType { get; set; }
    }

    /// <summary>
    /// Holds the Base64 content; decoding it is left to the caller.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Deprecated.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Data in Base64
        /// </summary>
        [JsonProperty("data")]
        public string DataBase64 { get; set; }
    }
}
