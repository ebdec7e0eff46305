/*
 * A form step that adds HTML content and an inner-step code, colour and number, all kept as
 * strings.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Forms
{
    public class InnerStep : FormStep
    {
        [JsonProperty("html")]
        public string Html { get; set; }

        [JsonProperty("innerStepCode")]
        public string InnerStepCode { get; set; }

        [JsonProperty("innerStepColor")]
        public string InnerStepColor { get; set; }

        [JsonProperty("innerStepNumber")]
        public string InnerStepNumber { get; set; }
    }
}
