/*
 * Reads dates leniently from several JSON token kinds and writes them as milliseconds since the
 * Unix epoch. Strings are tried as free-form dates first, and integers are treated as epoch
 * milliseconds. Anything else is handed back as the raw reader value.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.JsonConverters {
    public class FacepalmDatetimeConverter : DateTimeConverterBase {
        private const string InvalidUnixEpochErrorMessage = "Unix epoc starts January 1st, 1970";
        
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            long ticks;
            if (value is DateTime) {
                var dateTime = (DateTime) value;
                ticks = ToUnixTime(dateTime);
            }
            else {
                throw new Exception("Expected date object value.");
            }
            writer.WriteValue(ticks);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            if (reader.TokenType == JsonToken.Date) {
                return reader.Value;
            }
            // TryParse here uses the current culture. A string it rejects falls through and is
            // returned unchanged, as a string, at the end.
            if (reader.TokenType == JsonToken.String) {
                string val = reader.Value.ToString();
                DateTime dt = DateTime.Now;
                if (DateTime.TryParse(val, out dt))
                    return dt;
            }

            if (reader.TokenType == JsonToken.Null) {
                return null;
            }

            if (reader.TokenType == JsonToken.Integer) {
                // Integer tokens are epoch milliseconds, converted to local time by FromUnixTime.
                return FromUnixTime((long)reader.Value);
            }
            return reader.Value;
        }

        public static DateTime FromUnixTime(long ticks) {
            var epoc = new DateTime(1970, 1, 1);
            // ToLocalTime treats the Unspecified epoch sum as UTC, so 1000 gives one second after
            // the epoch, shown in the machine's zone.
            return epoc.AddMilliseconds(ticks).ToLocalTime();
        }

        public static long ToUnixTime(DateTime dateTime) {
            if (dateTime == DateTime.MinValue) {
                return 0;
            }

            var epoc = new DateTime(1970, 1, 1);
            // MinValue is written as 0 above. Local values are shifted to UTC before the epoch is
            // subtracted, and other dates before the epoch throw.
            var delta = (dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime) - epoc;
            if (delta.TotalMilliseconds < 0) throw new ArgumentOutOfRangeException(InvalidUnixEpochErrorMessage);
            return (long)delta.TotalMilliseconds;
        }
    }
}
