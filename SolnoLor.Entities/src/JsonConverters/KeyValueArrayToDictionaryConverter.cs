/*
 * Turns a JSON array of {key, value} items into a Dictionary<string, string>; any other token
 * gives an empty dictionary. Writing emits the value as a single primitive.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SolnoLor.Entities.JsonConverters
{
    public class KeyValueArrayToDictionaryConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            var result = new Dictionary<string, string>();

            if (reader.TokenType == JsonToken.StartArray)
            {
                var ja = JArray.Load(reader);
                foreach (var jt in ja)
                {
                    var key = jt["key"];
                    var val = jt["value"];
                    // Dictionary.Add throws on a repeated key and on a null key, so the array must
                    // hold distinct, non-null keys; a null value is stored as null.
                    result.Add(key.Value<string>(), val.Value<string>());
                }
            }

            return result;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
