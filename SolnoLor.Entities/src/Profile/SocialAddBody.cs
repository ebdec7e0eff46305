/*
 * Request body carrying one channel name under the channel key.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Profile
{
    public class SocialAddBody
    {
        [JsonProperty("channel")]
        public string Channel { get; set; }
    }
}
