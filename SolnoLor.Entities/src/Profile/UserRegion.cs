/*
 * Response holding the user's region; a null region in JSON leaves Region unset.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class UserRegion : BaseResponse
    {
        [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
        public string Region { get; set; }
    }
}
