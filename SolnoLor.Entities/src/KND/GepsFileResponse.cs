/*
 * Describes one attachment's metadata: file name, size, MIME type, a signed flag and a numeric id;
 * missing numeric or boolean keys leave zero or false.
 */
namespace SolnoLor.Entities.KND
{
    using Newtonsoft.Json;

    public class GepsFileResponse
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("fileSize")]
        public long FileSize { get; set; }

        [JsonProperty("signed")]
        public bool Signed { get; set; }

        [JsonProperty("attachmentId")]
        public long AttachmentId { get; set; }

        [JsonProperty("mimeType")]
        public string MimeType { get; set; }
    }
}
