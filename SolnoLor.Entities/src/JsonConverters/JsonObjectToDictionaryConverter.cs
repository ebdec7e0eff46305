/*
 * Reads a JSON object into a flat Dictionary<string, string>. It keeps only properties whose
 * values are integer, boolean, float, date or string, and drops nested objects, arrays and nulls.
 * Writing hands the value straight to the writer.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SolnoLor.Entities.JsonConverters
{
    public class JsonObjectToDictionaryConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var items = new Dictionary<string, string>();

            foreach (var item in JObject.Load(reader))
            {
                // Skips a key that is already present, so Add cannot throw on a repeated name.
                if (items.ContainsKey(item.Key))
                    continue;

                if (item.Value.Type == JTokenType.Integer
                    || item.Value.Type == JTokenType.Boolean
                    || item.Value.Type == JTokenType.Float
                    || item.Value.Type == JTokenType.Date
                    || item.Value.Type == JTokenType.String)
                {
                    // ToString on a scalar token gives its text; for example 42 becomes "42" and
                    // true becomes "True".
                    items.Add(item.Key, item.Value.ToString());
                }
            }

            return items;
        }

        public override bool CanConvert(Type objectType)
        {
            return true;
        }
    }
}
