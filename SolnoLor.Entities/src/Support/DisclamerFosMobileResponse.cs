using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Support
{
    public class DisclamerFosMobileResponse : BaseResponse
    {
        /// <summary>
        /// "true" when the disclaimer is switched off.
        /// </summary>
        [JsonProperty("disabled")]
        public string Disabled { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
