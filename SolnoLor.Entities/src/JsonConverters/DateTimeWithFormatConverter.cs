/*
 * Does the same round trip as DateTimeToDateConverter, but the format is fixed at construction and
 * kept readonly. A DateTime is written as text in that format, and only a string matching it
 * exactly is read back; everything else yields null.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.JsonConverters
{
    /// <summary>
    /// Конретный конвертер, который отдает только дату в ФОРМАТЕ как задано в параметре s
    /// </summary>
    public class DateTimeWithFormatConverter : DateTimeConverterBase
    {
        private readonly string _dateFormat;

        /// <summary>
        /// A null or empty s leaves _dateFormat null, and writing then falls back to DateTime's
        /// general format.
        /// </summary>
        public DateTimeWithFormatConverter(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                _dateFormat = s;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            string dateTimeValue;
            if (value is DateTime)
            {
                dateTimeValue = ((DateTime)value).ToString(_dateFormat);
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
                // Parsing uses the current culture, like ToString on write, so culture-dependent
                // format parts such as month names or the "/" separator follow the machine's
                // settings in both directions.
                if (DateTime.TryParseExact(dateTimeValue, _dateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out convertedDate))
                {
                    return convertedDate;
                }
            }

            return null;
        }
    }
}
