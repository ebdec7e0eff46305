/*
 * A language-tagged banner message whose "message" value is read into a MessageJson through
 * JsonStringToObjectConverter rather than as plain text.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Banners
{
    public class BannerMessageV2
    {
        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("message"), JsonConverter(typeof(JsonStringToObjectConverter<MessageJson>))]
        public MessageJson Message { get; set; }
    }
}
