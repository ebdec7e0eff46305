/*
 * Maps JSON event records, with name and value attribute pairs, into objects, and derives display
 * and status views from the raw fields. Date arrives as a string and is parsed again on every read
 * by two computed properties: one returns text and the other a nullable DateTime. The two status
 * flags compare Status to fixed upper-case values.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

using System;
using System.Globalization;

namespace SolnoLor.Entities.Feed
{
    public class EqueueEventAttribute
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public object Value { get; set; }
    }
    public class EqueueEvent
    {
        [JsonProperty("date")]
        public string Date { get; set; }

        /// <summary>
        /// Parses Date with the current culture and formats it as two-digit day and month separated
        /// by dots, the four-digit year, a comma and 24-hour time. tempDate.DateTime drops the
        /// offset, so the shown clock time is the one written in the string. A null or unparsable
        /// Date gives an empty string instead of an exception.
        /// </summary>
        public string EqueueDateFormatted
        {
            get
            {
                DateTimeOffset tempDate;
                if (DateTimeOffset.TryParse(this.Date, CultureInfo.CurrentCulture, DateTimeStyles.None, out tempDate))
                    return tempDate.DateTime.ToString("dd.MM.yyyy, HH:mm");
                return String.Empty;
            }
        }

        /// <summary>
        /// Uses the same parse as EqueueDateFormatted but returns null rather than empty text when
        /// Date cannot be parsed. The offset is discarded here as well.
        /// </summary>
        public DateTime? EqueueDate
        {

            get
            {
                DateTimeOffset tempDate;
                if (DateTimeOffset.TryParse(this.Date, CultureInfo.CurrentCulture, DateTimeStyles.None, out tempDate))
                    return tempDate.DateTime;
                return null;
            }
        }

        [JsonProperty("extStatus")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public EventStatus ExtStatus { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("extId")]
        public string ExtId { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// The match is exact and case-sensitive, so any other status, including null, gives false.
        /// </summary>
        public bool IsConfirmed
        {
            get
            {
                return this.Status == @"CONFIRMED";
            }
        }

        public bool IsArchived
        {
            get
            {
                return this.Status == @"ARCHIVE";
            }
        }
    }
}
