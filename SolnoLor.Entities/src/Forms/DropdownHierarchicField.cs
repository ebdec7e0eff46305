/*
 * Hierarchical drop-down form item with a value, a last-level value, text and a GuRefType; the
 * constructor starts all string values and the label empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Forms
{
	public class DropdownHierarchicField : BaseItem
	{
		public DropdownHierarchicField()
		{
			Value = string.Empty;
			TextValue = string.Empty;
			LastLevelValue = string.Empty;
			Label = string.Empty;
		}

		[JsonProperty("readonly")]
		public bool IsReadOnly { get; set; }

		[JsonProperty("lastLevelValue")]
		public string LastLevelValue { get; set; }

		[JsonProperty("value")]
		public string Value { get; set; }

		/// <summary>
		/// Read from the JSON key "validLevel".
		/// </summary>
		[JsonProperty("validLevel")]
		public int MinLevel { get; set; }

		/// <summary>
		/// Uses the snake-case key "text_value", unlike DropDownField's "textValue".
		/// </summary>
		[JsonProperty("text_value")]
		public string TextValue { get; set; }

		[JsonProperty("dictionary")]
		public GuRefType RefType { get; set; }
	}
}
