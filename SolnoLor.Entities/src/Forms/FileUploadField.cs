/*
 * File upload form item with allowed file types, an optional size, a MIME type, a document type
 * string and a signature flag read from the "epguSign" key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
	public class FileUploadField : BaseItem
	{
		[JsonProperty("fileType")]
		public string FileTypes { get; set; }

		[JsonProperty("fileSize")]
		public ulong? FileSize { get; set; }

		[JsonProperty("mimeType")]
		public string MimeType { get; set; }

		[JsonProperty("docTypeString")]
		public string DocTypeString { get; set; }

		[JsonProperty("epguSign")]
		public bool IsSignRequired { get; set; }
	}
}
