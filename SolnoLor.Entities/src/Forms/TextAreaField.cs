/*
 * A multi-line text form item; the constructor sets Label and Value to empty strings.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class TextAreaField : BaseItem
    {
        public TextAreaField()
        {
            this.Label = string.Empty;
            this.Value = string.Empty;
        }

        /// <summary>
        /// The mask pattern, stored under the JSON key "mask"; TheMaskValue keeps "theMaskValue".
        /// </summary>
        [JsonProperty("mask")]
        public string Mask { get; set; }

        /// <summary>
        /// This only holds the flag read from JSON; nothing in this class applies the mask.
        /// </summary>
        [JsonProperty("saveWithMask")]
        public bool SaveWithMask { get; set; }

        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// Reads the all-lower-case key "maxlength"; when the key is absent, the value stays at
        /// zero.
        /// </summary>
        [JsonProperty("maxlength")]
        public int MaxLenght { get; set; }

        [JsonProperty("theMaskValue")]
        public string TheMaskValue { get; set; }
    }
}
