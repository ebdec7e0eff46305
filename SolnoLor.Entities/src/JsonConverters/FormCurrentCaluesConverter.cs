/*
 * Reads an array of {id, values} objects into a ValueContent keyed by id. Each property of values
 * is stored as its string text. Writing is not supported.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.Services.Forms;
using System;

namespace SolnoLor.Entities.JsonConverters
{
    public class FormCurrentCaluesConverter : JsonConverter { 
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            var res = new ValueContent();
           
            if (reader.TokenType == JsonToken.StartArray) {
                var t = JToken.ReadFrom(reader) as JArray;
               
                foreach (var kv in t) {
                    // Elements without an id, or whose values is not an object, are skipped.
                    if (kv["id"] != null && kv["values"] is JObject) {
                        var jval = kv["values"] as JObject;
                        var v = new ValueContentEntry();
                        foreach (var p in jval) {
                            v.Properties.Add(p.Key, p.Value.ToString());
                        }
                        res.Entries.Add(kv["id"].Value<string>(), v);
                    }
                }
            }

            // A token that is not an array start yields an empty ValueContent rather than null.
            return res;
        }

        public override bool CanConvert(Type objectType) {
            return true;
        }
    }
}
