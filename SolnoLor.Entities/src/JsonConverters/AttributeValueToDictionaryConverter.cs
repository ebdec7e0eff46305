/*
 * Reads a JSON object into a Dictionary<string, string> of its properties, keeping only those
 * whose value reads as a non-blank string. Any token other than an object is skipped and yields an
 * empty dictionary. Writing serializes the value through a fresh JToken, and CanConvert accepts
 * every type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SolnoLor.Entities.JsonConverters
{
    public class AttributeValueToDictionaryConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JToken.FromObject(value).WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Created before the token check, so every path returns a dictionary and none returns
            // null.
            var result = new Dictionary<string, string>();

            if (reader.TokenType == JsonToken.StartObject)
            {
                foreach (var keyVal in JObject.Load(reader))
                {
                    string val = keyVal.Value.Value<string>();
                    // Null, empty and whitespace-only values are dropped, so an attribute set to
                    // "" or "  " is absent from the result rather than mapped to an empty string.
                    if (!string.IsNullOrWhiteSpace(val))
                    {
                        result.Add(keyVal.Key, val);
                    }
                }
            }
            else
            {
                // Skip consumes the whole unexpected value, including any nested children, so the
                // reader ends up past it.
                reader.Skip();
            }

            return result;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
