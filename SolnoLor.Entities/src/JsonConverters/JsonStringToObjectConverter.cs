/*
 * Reads a JSON string whose text is itself JSON and deserializes that text into TReturnType. Any
 * other token yields null, and writing always emits null.
 */
using System.Diagnostics;
using Newtonsoft.Json;

namespace SolnoLor.Entities.JsonConverters
{
    public class JsonStringToObjectConverter<TReturnType> : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteNull();
        }

        /// <summary>
        /// The attribute makes the debugger step over this method's body.
        /// </summary>
        [DebuggerStepThrough]
        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.String)
            {
                // JsonConvert uses the global default settings rather than the outer serializer,
                // and it throws on malformed inner text.
                return JsonConvert.DeserializeObject<TReturnType>(reader.Value.ToString());
            }

            return null;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
