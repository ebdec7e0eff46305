/*
 * Response to adding a social channel, carrying a code and its lifetime.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class SocialAddResponse : BaseResponse
    {
        /// <summary>
        /// Null JSON values are skipped, so Lifetime stays 0 when lifetime is null.
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("lifetime", NullValueHandling = NullValueHandling.Ignore)]
        public int Lifetime { get; set; }
    }
}
