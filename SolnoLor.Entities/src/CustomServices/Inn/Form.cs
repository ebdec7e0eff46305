/*
 * A form envelope (mnemonic, version, content) and a bool field that is wrapped as {"value": ...}.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class Form
	{
		[JsonProperty("mnemonic")]
		public string Mnemonic { get; set; }
		[JsonProperty("version")]
		public int Version { get; set; }
		[JsonProperty("content")]
		public Content Content { get; set; }
	}

	public class BoolFormField
	{
		[JsonProperty("value")]
		public bool Value { get; set; }

		/// <summary>
		/// This is the only constructor, so every BoolFormField starts from an explicit value.
		/// </summary>
		public BoolFormField(bool value)
		{
			Value = value;
		}
	}
}
