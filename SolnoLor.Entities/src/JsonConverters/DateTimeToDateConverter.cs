/*
 * Writes a DateTime as text in DateFormat and reads text back only when it matches that format
 * exactly. The class is marked obsolete in favour of DateTimeWithFormatConverter. Reading returns
 * null for non-string tokens and for text that does not match.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.JsonConverters
{
    /// <summary>
    /// Контнртный конвертер который отдечает только дату в фомат "dd.MM.yyyy" (длят JSON-а)
    /// </summary>
    [Obsolete("Вместо этого, использовать DateTimeWithFormatConverter с параметром \"dd.MM.yyyy\"")]
    internal class DateTimeToDateConverter : DateTimeConverterBase
    {
        /// <summary>
        /// Settable after construction, and both reading and writing use its current value, so
        /// changing it changes both directions together.
        /// </summary>
        public string DateFormat { get; set; }

        public DateTimeToDateConverter()
        {
            // Two-digit day and month and a four-digit year separated by literal dots. The time of
            // day is dropped on write and comes back as midnight on read.
            DateFormat = "dd.MM.yyyy";
        }
        
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            string dateTimeValue;
            if (value is DateTime)
            {
                dateTimeValue = ((DateTime)value).ToString(DateFormat);
            }
            else
            {
                throw new Exception("Expected date object value.");
            }
            
            writer.WriteValue(dateTimeValue);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.String)
            {
                var dateTimeValue = reader.Value.ToString();
                DateTime convertedDate;
                // Exact parsing with DateTimeStyles.None rejects extra whitespace or a time part,
                // so only text in the written shape round-trips.
                if (DateTime.TryParseExact(dateTimeValue, DateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out convertedDate))
                {
                    return convertedDate;
                }
            }

            return null;
        }
    }
}
