/*
 * JSON model of an attachment; the Obsolete attribute warns on direct use and names a decorator
 * type instead. On writing only FileName and Signed can be null and omitted, while on reading
 * Ignore makes a JSON null leave the int and long at zero.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Geps
{
	[Obsolete("Не использовать явно в сборке Common. Юзайте декоратор - GepsAttachmentDecor")]
	public class GepsAttachment
	{
		[JsonProperty("attachmentId", NullValueHandling = NullValueHandling.Ignore)]
		public int AttachmentId { get; set; }

		[JsonProperty("fileSize", NullValueHandling = NullValueHandling.Ignore)]
		public long FileSize { get; set; }

		[JsonProperty("fileName", NullValueHandling = NullValueHandling.Ignore)]
		public string FileName { get; set; }

		[JsonProperty("signed", NullValueHandling = NullValueHandling.Ignore)]
		public bool? Signed { get; set; }
	}
}
