/*
 * A form item for a month, with a disabled flag and a value and display text, both kept as
 * strings.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class MonthField : BaseItem
    {
        #region Properties
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("textValue")]
        public string TextValue { get; set; }
        #endregion
    }
}
