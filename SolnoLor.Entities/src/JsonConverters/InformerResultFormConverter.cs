/*
 * Unpacks a doubly encoded form. The outer object's "content" property is a JSON string whose
 * "parameter" property is again a JSON string, and that inner text is deserialized to TType. The
 * outer "recState" then decides whether InformerActive is set. Anything that does not follow this
 * shape yields null, and writing always emits null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Entities.JsonConverters
{
    public class InformerResultFormConverter<TType> : JsonConverter where TType : BaseCustomForm
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteNull();
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.StartObject)
            {
                var jo = JObject.Load(reader);
                if (jo.SelectToken("content") != null)
                {
                    var val = jo.SelectToken("content");
                    if (val.Type == JTokenType.String)
                    {
                        // Parsing throws if "content" holds text that is not a JSON object.
                        var valueObject = JObject.Parse(val.Value<string>());
                        if (valueObject.SelectToken("parameter") != null)
                        {
                            // JsonConvert.DeserializeObject uses the global default settings, not
                            // the serializer passed to ReadJson.
                            var result = JsonConvert.DeserializeObject<TType>(valueObject.SelectToken("parameter").Value<string>());
                            if (jo.SelectToken("recState") != null)
                            {
                                var recState = jo.SelectToken("recState").Value<string>();
                                // Only the exact value "A" turns the flag on; any other state
                                // leaves InformerActive as TType's deserialization set it.
                                if (!string.IsNullOrWhiteSpace(recState) && recState == "A")
                                {
                                    result.InformerActive = true;
                                }
                            }

                            return result;
                        }
                    }
                }
            }
            
            return null;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
