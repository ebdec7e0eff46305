/*
 * One social channel entry, adding channel name, id and status to the code and lifetime inherited
 * from SocialAddResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Profile
{
    public class SocialItem : SocialAddResponse
    {
        [JsonProperty("channel")]
        public string Channel { get; set; }

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }

        /// <summary>
        /// DefaultStringEnumConverter maps the status text onto SocialStatus.
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public SocialStatus Status { get; set; }
    }
}
