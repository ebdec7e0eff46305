/*
 * Date parts kept as the raw strings found under their JSON keys. Nothing here parses or checks
 * them, so callers must convert hours, year or timestamp themselves.
 */
using Newtonsoft.Json;
namespace SolnoLor.Entities.CustomServices.Inn
{
	public class AwfulDateTimeFormat
	{
		[JsonProperty("date")]
		public string Date { get; set; }

		[JsonProperty("format")]
		public string Format { get; set; }

		[JsonProperty("hours")]
		public string Hours { get; set; }

		[JsonProperty("minutes")]
		public string Minutes { get; set; }

		[JsonProperty("month")]
		public string Month { get; set; }

		/// <summary>
		/// The JSON key is the singular "second".
		/// </summary>
		[JsonProperty("second")]
		public string Second { get; set; }

		[JsonProperty("timestamp")]
		public string Timestamp { get; set; }

		[JsonProperty("timezone")]
		public string Timezone { get; set; }

		[JsonProperty("value")]
		public string Value { get; set; }

		[JsonProperty("year")]
		public string Year { get; set; }
	}
}
