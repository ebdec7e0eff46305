/*
 * Date form item whose date and time parts, timezone, timestamp, format and value are all kept as
 * strings; the constructor makes Value and Label empty and leaves the other strings null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
	public class DateField : BaseItem
	{
		public DateField()
		{
			Value = string.Empty;
			Label = string.Empty; 
		}

		[JsonProperty("disabled")]
		public bool Disabled { get; set; }

		/// <summary>
		/// The JSON key "strategy" maps to Limits.
		/// </summary>
		[JsonProperty("strategy")]
		public string Limits { get; set; }

		[JsonProperty("year")]
		public string Year { get; set; }

		[JsonProperty("month")]
		public string Month { get; set; }

		[JsonProperty("date")]
		public string Date { get; set; }

		[JsonProperty("hours")]
		public string Hours { get; set; }

		[JsonProperty("minutes")]
		public string Minutes { get; set; }

		/// <summary>
		/// The JSON key is the singular "second".
		/// </summary>
		[JsonProperty("second")]
		public string Second { get; set; }

		[JsonProperty("timezone")]
		public string Timezone { get; set; }

		[JsonProperty("timestamp")]
		public string Timestamp { get; set; }

		[JsonProperty("format")]
		public string Format { get; set; }

		[JsonProperty("value")]
		public string Value { get; set; }
	}
}
