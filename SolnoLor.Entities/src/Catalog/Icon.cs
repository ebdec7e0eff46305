/*
 * One catalog icon: an image path plus a type that is read through a custom enum converter.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Catalog
{
	public class Icon
	{
		[JsonProperty("path")]
		public string Path { get; set; }
		[JsonProperty("iconType")]
		[JsonConverter(typeof(DefaultStringEnumConverter))]
		public IconType IconType { get; set; }
	}
}
