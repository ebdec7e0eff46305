/*
 * A single-line text form item with the same value, length and mask-value keys as TextAreaField,
 * but without its mask pattern or save flag.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class TextField : BaseItem
    {
        public TextField()
        {
            this.Label = string.Empty;
            this.Value = string.Empty;
        }
        
        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// When "maxlength" is absent, the value stays at zero.
        /// </summary>
        [JsonProperty("maxlength")]
        public int MaxLenght { get; set; }

        [JsonProperty("theMaskValue")]
        public string TheMaskValue { get; set; }
    }
}
