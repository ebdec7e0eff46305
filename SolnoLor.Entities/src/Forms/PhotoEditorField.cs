/*
 * Holds the settings of a photo upload and edit field: allowed MIME and file types, size limits,
 * aspect ratio parts, rotate and crop switches, a signing flag and an external loader.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class PhotoEditorField : BaseItem
    {
        [JsonProperty("mimeType")]
        public string MimeType { get; set; }

        [JsonProperty("fileType")]
        public string FileType { get; set; }

        /// <summary>
        /// The size values are plain integers with no unit given here, and any key missing from
        /// JSON leaves its value at zero. The same applies to WidthRatio and HeightRatio.
        /// </summary>
        [JsonProperty("maxFileSize")]
        public int MaxFileSize { get; set; }

        [JsonProperty("fileSize")]
        public int FileSize { get; set; }

        [JsonProperty("minFileSize")]
        public int MinFileSize { get; set; }

        [JsonProperty("minSize")]
        public string MinSize { get; set; }

        [JsonProperty("widthRatio")]
        public int WidthRatio { get; set; }

        [JsonProperty("heightRatio")]
        public int HeightRatio { get; set; }

        [JsonProperty("allowRotate")]
        public bool AllowRotate { get; set; }

        [JsonProperty("allowCrop")]
        public bool AllowCrop { get; set; }

        [JsonProperty("epguSign")]
        public bool EpguSign { get; set; }

        [JsonProperty("externalLoader")]
        public ExternalLoader ExternalLoader { get; set; }
    }
}
