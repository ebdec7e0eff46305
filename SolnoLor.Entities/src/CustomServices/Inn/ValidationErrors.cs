/*
 * Has the same shape as Form, except that mnemonic is an object so it accepts any JSON type.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class ValidationErrors
	{
		[JsonProperty("mnemonic")]
		public object Mnemonic { get; set; }
		[JsonProperty("version")]
		public int Version { get; set; }
		[JsonProperty("content")]
		public Content Content { get; set; }
	}
}
