/*
 * Pairs a language code with message text; Banner.Text picks the entry whose language is "ru".
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Banners
{
    public class BannerMessage
    {
        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
