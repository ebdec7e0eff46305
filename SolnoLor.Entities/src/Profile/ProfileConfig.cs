using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class ProfileConfig : BaseResponse
    {
        /// <summary>
        /// Enabled social networks, comma-separated.
        /// </summary>
        [JsonProperty("social")]
        public string Social { get; set; }

        [JsonProperty("socialUrls")]
        public SocialUrls SocialUrls { get; set; }
    }
}
