/*
 * A form item for a year, with limits, format and value kept as strings, and a disabled flag.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class YearField : BaseItem
    {
        [JsonProperty("limits")]
        public string Limits { get; set; }

        [JsonProperty("format")]
        public string Format { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("disabled")]
        public bool Disabled { get; set; }
    }
}
