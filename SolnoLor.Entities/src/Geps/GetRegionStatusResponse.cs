/*
 * Reads a region's mnemonic, its dictionary mnemonic and an attributes block with an online flag
 * and a popup text. Null values are ignored, so they leave defaults in place.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Geps
{
	public class GetRegionStatusResponse
	{
		[JsonProperty("mnemonic", NullValueHandling = NullValueHandling.Ignore)]
		public string Mnemonic { get; set; }

		[JsonProperty("attributes", NullValueHandling = NullValueHandling.Ignore)]
		public Attributes Attributes { get; set; }

		[JsonProperty("dictionaryMnemonic", NullValueHandling = NullValueHandling.Ignore)]
		public string DictionaryMnemonic { get; set; }
	}

	public class Attributes
	{
		[JsonProperty("online", NullValueHandling = NullValueHandling.Ignore)]
		public bool Online { get; set; }

		/// <summary>
		/// Title is filled from the popup_mobile key, not from a key named title.
		/// </summary>
		[JsonProperty("popup_mobile", NullValueHandling = NullValueHandling.Ignore)]
		public string Title { get; set; }
	}
}
