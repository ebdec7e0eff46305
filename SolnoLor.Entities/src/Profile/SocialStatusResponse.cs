/*
 * Response carrying a single integer status on top of BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class SocialStatusResponse : BaseResponse
    {
        [JsonProperty("status")]
        public int Status { get; set; }
    }
}
