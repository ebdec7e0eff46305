/*
 * Reads loosely typed flags into bool. A JSON boolean is returned as is, and the strings "1" and
 * "Y" and the integer 1 mean true. Every other string, integer or token type means false, so
 * reading never yields null. Writing emits the value unchanged.
 */
using System;
using Newtonsoft.Json;

namespace SolnoLor.Entities.JsonConverters
{
    public class JsonBoolConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Boolean)
            {
                return (bool)reader.Value;
            }
            
            if (reader.TokenType == JsonToken.String)
            {
                var strValue = (string) reader.Value;
                // The string comparison is exact, so "y", "true" or " 1" all read as false.
                if (strValue == "1")
                {
                    return true;
                }

                if (strValue == "Y")
                {
                    return true;
                }

                return false;
            }

            if (reader.TokenType != JsonToken.Integer)
            {
                return false;
            }

            // Convert.ToInt64 accepts whatever integral type the reader produced. Only exactly 1
            // is true, so 2 or -1 read as false.
            if (Convert.ToInt64(reader.Value) == 1)
            {
                return true;
            }

            return false;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
