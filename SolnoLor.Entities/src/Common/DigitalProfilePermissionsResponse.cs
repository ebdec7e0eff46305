/*
 * Adds three display flags for the forms, the policy and the offer to the shared base response
 * fields. A missing key leaves its flag false.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Common
{
    public class DigitalProfilePermissionsResponse : BaseResponse
    {
        [JsonProperty("showAnyForms")]
        public bool ShowAnyForms { get; set; }

		[JsonProperty("showPolicy")]
		public bool ShowPolicy { get; set; }

		[JsonProperty("showOffer")]
		public bool ShowOffer { get; set; }
    }
}
