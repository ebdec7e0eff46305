/*
 * Reads catalog date strings into DateTime. It tries the general parser first, then a fixed
 * pattern that drops a word standing between the time and the year. Writing emits a DateTime as
 * its default ToString text. Reading never throws on bad text: non-string tokens and text that
 * neither path can parse return null. The types it applies to come from DateTimeConverterBase,
 * because CanConvert is not overridden.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SolnoLor.Entities.JsonConverters
{
    internal class CatalogDatetimeConverter : DateTimeConverterBase
    {
        private const string InvalidUnixEpochErrorMessage = "Unix epoc starts January 1st, 1970";

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            string dateTimeValue;
            if (value is DateTime)
            {
                // ToString() without a format uses the current culture's patterns, so the written
                // text depends on the machine's culture.
                dateTimeValue = ((DateTime)value).ToString();
            }
            else
            {
                // Every non-DateTime value is rejected here, DateTimeOffset included.
                throw new Exception("Expected date object value.");
            }

            writer.WriteValue(dateTimeValue);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.String) 
            {
                DateTime convertedDate;
                var dateTimeValue = reader.Value.ToString();
                // TryParse uses the current culture and accepts many common layouts, so the regex
                // path below is reached only for text it cannot read.
                if (DateTime.TryParse(dateTimeValue, out convertedDate))
                {
                    return convertedDate;
                }
                
                // The pattern matches three words, a clock time, one more word and a trailing
                // year, e.g. "Day Mon DD HH:mm:ss ZONE YYYY". The replacement keeps the first part
                // and the year and drops the word between them, giving "Day Mon DD HH:mm:ss YYYY"
                // for the exact formats below.
                var rx = new Regex("^(?<time>\\w+\\s\\w+\\s\\w+\\s\\d+:\\d+:\\d+)\\s\\w+\\s(?<year>\\d+)$");
                if (rx.IsMatch(dateTimeValue))
                {
                    dateTimeValue = rx.Replace(dateTimeValue, "${time} ${year}");
                    // Russian abbreviated day and month names are tried first; if they do not
                    // match, the same text is retried with English names.
                    if (DateTime.TryParseExact(dateTimeValue, "ddd MMM dd HH:mm:ss yyyy", new CultureInfo("ru-RU"),
                        DateTimeStyles.None, out convertedDate))
                    {
                        return convertedDate;
                    }
                    if (DateTime.TryParseExact(dateTimeValue, "ddd MMM dd HH:mm:ss yyyy", new CultureInfo("en-US"),
                        DateTimeStyles.None, out convertedDate))
                    {
                        return convertedDate;
                    }
                }
            }

            return null;
        }
    }
}
