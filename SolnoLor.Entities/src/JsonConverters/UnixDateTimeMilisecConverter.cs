/*
 * Converts between DateTime and a count of milliseconds since the Unix epoch. WriteJson goes
 * through ToUnixTime and emits an integer. ReadJson accepts a ready date token, a numeric string,
 * null or an integer, uses FromUnixTime for the numeric cases and throws for any other token. The
 * two static helpers are public and can be used on their own.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.JsonConverters
{
    /// <summary>
    /// Конверитруем определитель DateTime в Unix-формат
    /// </summary>
    [CLSCompliant(false)]
    public class UnixDateTimeMilisecConverter : DateTimeConverterBase
    {
        private const string InvalidUnixEpochErrorMessage = "Unix epoc starts January 1st, 1970";


        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            long ticks;
            if (value is DateTime)
            {
                ticks = ToUnixTime((DateTime) value);
            }
            else
            {
                throw new Exception("Expected date object value.");
            }

            writer.WriteValue(ticks);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Date)
            {
                return reader.Value;
            }
            
            if (reader.TokenType == JsonToken.String)
            {
                var dateTimeValue = reader.Value.ToString();
                // An empty string is treated like JSON null.
                if (string.IsNullOrEmpty(dateTimeValue))
                {
                    return null;
                }
                // Only the part before the first dot is used, so a string such as "1500.75" is cut
                // to 1500 ms. Convert.ToInt64 throws FormatException on non-numeric text.
                var timeInt = Convert.ToInt64(reader.Value.ToString().Split(new[]{ "." }, StringSplitOptions.RemoveEmptyEntries)[0]);
                return FromUnixTime(timeInt);
            }

            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            if (reader.TokenType != JsonToken.Integer)
            {
                throw new Exception("Wrong Token Type");
            }

            // The cast expects the reader to have boxed the integer as a long.
            return FromUnixTime((long) reader.Value);
        }

        public static DateTime FromUnixTime(long ticks)
        {
            var epoc = new DateTime(1970, 1, 1);
            // The epoch has Kind Unspecified, which ToLocalTime treats as UTC, so the result is a
            // Local time. For example, 1500 gives one and a half seconds after the epoch, shifted
            // to the machine's time zone.
            return epoc.AddMilliseconds(ticks).ToLocalTime();
        }

        public static long ToUnixTime(DateTime dateTime)
        {
            // MinValue, the default of an unset DateTime, is written as 0 instead of failing the
            // epoch check below.
            if (dateTime == DateTime.MinValue)
            {
                return 0;
            }

            var epoc = new DateTime(1970, 1, 1);
            // Local values are converted to UTC first, which matches the Local result of
            // FromUnixTime, so a round trip keeps the same instant. Utc and Unspecified values are
            // taken as already UTC.
            var delta = (dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime) - epoc;
            if (delta.TotalMilliseconds < 0)
            {
                throw new ArgumentOutOfRangeException(InvalidUnixEpochErrorMessage);
            }

            // The cast truncates any fraction of a millisecond.
            return (long) delta.TotalMilliseconds;
        }
    }
}
