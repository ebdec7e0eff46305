/*
 * Converts DateTime values to and from milliseconds since the Unix epoch. An optional hour offset
 * is applied to date tokens the reader has already parsed. Integer and numeric-string reads share
 * the epoch helpers with writing, and those reads return local time.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.JsonConverters {
    public class DateTimeWithOffsetConverter : DateTimeConverterBase {
        private const string InvalidUnixEpochErrorMessage = "Unix epoc starts January 1st, 1970";
       
        public DateTimeWithOffsetConverter(Int32 offset) {
            TimeZoneUtcOffset = offset;
        }

        /// <summary>
        /// Hours between the source's clock and UTC; consulted only for Date tokens.
        /// </summary>
        public int? TimeZoneUtcOffset { get; set; }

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
            var tokenType = reader.TokenType;
            switch (tokenType) {
                case JsonToken.Date:
                    if (TimeZoneUtcOffset.HasValue) {
                        if (reader.Value is DateTime) {
                            DateTime d = (DateTime) reader.Value;
                            // The offset is subtracted and the result converted to local time.
                            // ToLocalTime treats an Unspecified value as UTC, so with offset 3 a
                            // parsed 12:00 becomes 09:00 UTC, then shown in the machine's zone.
                            d = d.AddHours(-TimeZoneUtcOffset.Value).ToLocalTime();
                            return d;
                        }
                    }
                    return reader.Value;
                case JsonToken.String:
                    // Only the text before the first dot is kept, so "1500000000000.75" is read as
                    // 1500000000000 milliseconds.
                    var val = reader.Value.ToString().Split(new[] {"."}, StringSplitOptions.RemoveEmptyEntries)[0];
                    return FromUnixTime(Convert.ToInt64(val));
                case JsonToken.Null:
                    return null;
            }

            if (tokenType != JsonToken.Integer) throw new Exception("Wrong Token Type");
            var ticks = (long) reader.Value;
            return FromUnixTime(ticks);
        }

        public static DateTime FromUnixTime(long ticks) {
            var epoc = new DateTime(1970, 1, 1);
            return epoc.AddMilliseconds(ticks).ToLocalTime();
        }

        public static long ToUnixTime(DateTime dateTime) {
            if (dateTime == DateTime.MinValue) {
                return 0;
            }

            var epoc = new DateTime(1970, 1, 1);
            // Local values are converted to UTC first; Utc and Unspecified values are used as they
            // are. MinValue maps to 0 above, and any other date before the epoch throws below.
            var delta = (dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime) - epoc;
            if (delta.TotalMilliseconds < 0) throw new ArgumentOutOfRangeException(InvalidUnixEpochErrorMessage);
            return (long)delta.TotalMilliseconds;
        }
    }

 

}
