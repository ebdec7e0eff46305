/*
 * Writes a string-to-string dictionary as an array of name/value objects, so {"a":"1"} becomes
 * [{"name":"a","value":"1"}]. Reading is not supported.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SolnoLor.Entities.JsonConverters
{
    public class DictionaryToNameValueConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is Dictionary<string, string>)
            {
                writer.WriteStartArray();
                foreach (var kv in value as Dictionary<string, string>) {
                    writer.WriteStartObject();
                    writer.WritePropertyName("name");
                    writer.WriteValue(kv.Key);
                    writer.WritePropertyName("value");
                    writer.WriteValue(kv.Value);
                    writer.WriteEndObject();
                }
                writer.WriteEndArray();
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches only the exact Dictionary<string, string> type, not derived types or other
            // dictionary types.
            return objectType == typeof(Dictionary<string, string>);
        }
    }
}
