/*
 * Drop-down form item with a selected value and its text, a GuRefType read from the "dictionary"
 * key, a parent item name and a read-only flag; the constructor starts value, text and label
 * empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
	public class DropDownField : BaseItem
	{
		public DropDownField ()
		{
			Value = string.Empty;
			TextValue = string.Empty;
			Label = string.Empty;
		}

		[JsonProperty("readonly")]
		public bool IsReadOnly { get; set; }

		[JsonProperty("value")]
		public string Value { get; set; }

		[JsonProperty("textValue")]
		public string TextValue { get; set; }

		[JsonProperty("dictionary")]
		public GuRefType RefType { get; set; }

		[JsonProperty("parentItem")]
		public string ParentItem { get; set; }
	}
}
