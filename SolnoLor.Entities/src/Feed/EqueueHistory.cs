/*
 * Holds one JSON history entry for an event; its status is read through the same enum string
 * converter that EqueueEvent uses.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

using System;

namespace SolnoLor.Entities.Feed
{
    public class EqueueHistory
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("sender")]
        public string Sender { get; set; }

        [JsonProperty("eventStatus")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public EventStatus EventStatus { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// IsLast and IsHistory are neither read from nor written to JSON, so they stay false after
        /// deserialization until code sets them.
        /// </summary>
        [JsonIgnore]
        public bool IsLast { get; set; }

        [JsonIgnore]
        public bool IsHistory { get; set; }
    }
}
