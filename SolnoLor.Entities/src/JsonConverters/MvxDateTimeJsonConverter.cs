/*
 * Writes DateTime as text in the fixed "yyyy/MM/dd HH:mm:ss" layout and parses it back with the
 * same layout. CanConvert limits it to DateTime.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace SolnoLor.Entities.JsonConverters
{
    public class MvxDateTimeJsonConverter : JsonConverter
    {
        private const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(DateTime);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The invariant culture keeps "/" as a slash on any machine. Fractional seconds and
            // the Kind are not written, so they are lost on a round trip.
            string converted = ((DateTime)value).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
            writer.WriteValue(converted);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // ParseExact throws on text in any other layout.
            return DateTime.ParseExact(reader.Value.ToString(), DateTimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
