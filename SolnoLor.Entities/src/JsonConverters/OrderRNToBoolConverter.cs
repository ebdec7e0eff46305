/*
 * Maps bool to flag letters: true is written as "R" and false as "N", and on read only "R" gives
 * true.
 */
using Newtonsoft.Json;
using System;

namespace SolnoLor.Entities.JsonConverters
{
    public class OrderRNToBoolConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var rValue = (bool)value ? "R" : "N";
            writer.WriteValue(rValue);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Any other string reads as false, including "N", empty and null. A non-string token,
            // such as a boolean, makes this cast throw InvalidCastException.
            var value = (string)reader.Value;

            if (!string.IsNullOrEmpty(value) && value == "R")
            {
                return true;
            }

            return false;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(string);
        }
    }
}
