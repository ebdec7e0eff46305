/*
 * Describes structured banner content: text, title, image, a closable flag, an app type, a version
 * and an optional button whose targets are key/value pairs.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Banners
{
    public class MessageJson
    {
        /// <summary>
        /// With NullValueHandling.Ignore, Newtonsoft skips null values when reading and leaves them
        /// out when writing. AppType and Version have no such setting, so their nulls are written
        /// out.
        /// </summary>
        [JsonProperty("button", NullValueHandling = NullValueHandling.Ignore)]
        public Button Button { get; set; }

        [JsonProperty("img", NullValueHandling = NullValueHandling.Ignore)]
        public string Img { get; set; }

        [JsonProperty("appType")]
        public string AppType { get; set; }

        /// <summary>
        /// Closable is a non-nullable bool, so a missing key leaves it false.
        /// </summary>
        [JsonProperty("closable")]
        public bool Closable { get; set; }

        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }

        [JsonProperty("title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }

    public class Button
    {
        [JsonProperty("buttonTitle", NullValueHandling = NullValueHandling.Ignore)]
        public string ButtonTitle { get; set; }

        /// <summary>
        /// Button holds a list of Target entries, not a single one; each entry is a key/value pair.
        /// </summary>
        [JsonProperty("target", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Target> Target { get; set; }
    }

    public class Target
    {
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty("key", NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }
    }
}
