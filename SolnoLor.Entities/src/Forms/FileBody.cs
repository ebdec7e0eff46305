/*
 * Holds file bytes, which Newtonsoft.Json writes as a base64 string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
	public class FileBody
	{
		[JsonProperty("body")]
		public byte[] Body { get; set; }
	}
}
