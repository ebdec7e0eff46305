/*
 * JSON wrapper that carries a FileBody under the "file" key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
	public class ExternalLoader
	{
		[JsonProperty("file")]
		public FileBody File { get; set; }
	}
}
