/*
 * Writes dates as day.month.year text with a dotted time and reads them back. Parsed dot- or
 * colon-separated times are shifted from the source's clock and then converted to local time.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.JsonConverters {
    public class InformersUpdateDateConverter : DateTimeConverterBase {
        public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer ) {
            string ticks;
            if ( value is DateTime ) {
                var dateTime = ( DateTime )value;
                // The dots in this custom format are literal, so a time of 14:30:00 is written as
                // 14.30.00.
                ticks = dateTime.ToString("dd.MM.yyyy HH.mm.ss");
            }
            else {
                throw new Exception( "Expected date object value." );
            }
            writer.WriteValue( ticks );
        }

        public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer ) {
            if ( reader.TokenType == JsonToken.String ) {
                string val = reader.Value.ToString();
                DateTime dt;
                if (DateTime.TryParseExact(val, "dd.MM.yyyy HH.mm.ss", CultureInfo.InvariantCulture,DateTimeStyles.None, out dt )) {
                    // 3 часа на время Epgu
                    dt = dt.AddHours( -3 );
                    // ToLocalTime treats the Unspecified result as UTC, so 14.30.00 read here
                    // becomes 11:30 UTC, then shown in the machine's zone.
                    dt = dt.ToLocalTime();
                    return dt;
                }
                else if (DateTime.TryParseExact(val, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) {
                    // 3 часа на время Epgu
                    dt = dt.AddHours( -3 );
                    dt = dt.ToLocalTime();
                    return dt;
                }
                else if (DateTime.TryParse( val, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt )) {
                    // Only this current-culture fallback returns the parsed value with no shift.
                    return dt;
                }
            }

            // Non-string tokens, and strings that match none of the formats, give null.
            return null;
        }
    }
}
