/*
 * Collapses a JSON object to its "description" string, or to null when it has no such property.
 * Any other token passes through as the raw reader value, and writing emits the value as a single
 * primitive.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolnoLor.Entities.JsonConverters
{
    internal class CatalogServiceResultFieldConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.StartObject)
            {
                var jo = JObject.Load(reader);
                // JObject.Load has already consumed the whole object, so every property other than
                // "description" is discarded.
                return (jo["description"] != null) ? jo["description"].Value<string>() : null;
            }
            
            return reader.Value;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
