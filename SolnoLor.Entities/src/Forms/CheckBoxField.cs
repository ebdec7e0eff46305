/*
 * Checkbox form item holding a boolean value and its text; the constructor starts the text and the
 * label as empty strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
	public class CheckBoxField : BaseItem
	{
		public CheckBoxField ()
		{
			TextValue = string.Empty;
			Label = string.Empty;
		}

		[JsonProperty("value")]
		public bool Value { get; set; }

		[JsonProperty("textValue")]
		public string TextValue { get; set; }
	}
}
