/*
 * Maps a ValueContent, a set of named entries that each hold string properties, to a JSON object
 * of objects and back. Writing emits one nested object per entry. Reading turns each top-level
 * property into an entry and each nested property into its text.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.Services.Forms;

namespace SolnoLor.Entities.JsonConverters
{
    public class DraftContentConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            // Exceptions thrown while writing are caught and not rethrown. Values that are not
            // ValueContent write nothing.
            try {
                if (value is ValueContent) {
                    writer.WriteStartObject();
                    foreach (var kv in (value as ValueContent).Entries) {
                        writer.WritePropertyName(kv.Key);
                        writer.WriteStartObject();
                        foreach (var kv1 in kv.Value.Properties) {
                            writer.WritePropertyName(kv1.Key);
                            writer.WriteValue(kv1.Value);
                        }

                        writer.WriteEndObject();
                    
                    }
                      
                    writer.WriteEndObject();
                }
            }
            catch (Exception) { }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            // Any token other than an object start returns null.
            if(reader.TokenType == JsonToken.StartObject) {

                var res = new ValueContent();
                var obj = JObject.Load(reader);
                foreach (var kv in obj) {
                    var key = kv.Key;
                    var v = new ValueContentEntry();
                    // Entries whose value is not an object are still added, with no properties.
                    if (kv.Value.Type == JTokenType.Object) {
                        foreach (var j in kv.Value as JObject) {
                            // ToString gives plain text for scalars and JSON text for nested
                            // objects or arrays, so {"x":{"a":5}} stores property a of entry x as
                            // "5".
                            v.Properties[j.Key] = j.Value.ToString();
                        }
                    }
                      
                    
                    res.Entries.Add(key, v);
                }

                return res;                    
            }
            else { return null;}
        }

        public override bool CanConvert(Type objectType) {
            return true;
        }
    }

}
