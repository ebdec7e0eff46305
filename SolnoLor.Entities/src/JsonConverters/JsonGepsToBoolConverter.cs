using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolnoLor.Entities.JsonConverters
{
    /// <summary>
    /// Reads a GEPS subscription reply as a boolean.
    /// </summary>
    public class JsonGepsToBoolConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes the value back unchanged.
            writer.WriteValue(value);
        }

        /// <summary>
        /// Если по методу подписки GEPS возвращает false в теле - то false в любом случае
        /// Если метод subscribe возвращает true - то емное SUBSCRIBED - иначе UNSUBSCRIBE
        /// В остальных случаях такого контента быть не должно
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                // Only the exact text SUBSCRIBED gives true; UNSUBSCRIBE and any other text give
                // false.
                case JsonToken.String:
                    // { "data": "UNSUBSCRIBE", "error": {}, "warning": {} }
                    // { "data": "SUBSCRIBED", "error": {}, "warning": {} }
                    return (string) reader.Value == "SUBSCRIBED";
                case JsonToken.Boolean:
                    return (bool) reader.Value;
                // Null, numbers and objects all read as false, with no exception thrown.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Accepts any type, so it should only be applied through an attribute.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }
    }
}
