/*
 * Models a web form notification: an event type and its parameters, which FormEventParamsConverter
 * reads into separate string and bool dictionaries plus a payment result. Both constructors create
 * their members, so a new Notification starts with empty dictionaries and a payment result object.
 */
using Newtonsoft.Json;

using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Payment;

using System.Collections.Generic;

namespace SolnoLor.Entities.Forms.WebForm
{
    public class EventParameters
    {
        public EventParameters()
        {
            this.StringParameters = new Dictionary<string, string>();
            this.BoolParameters = new Dictionary<string, bool>();
            this.PaymentResult = new PaymentResult();
        }

        public Dictionary<string, string> StringParameters { get; set; }

        public Dictionary<string, bool> BoolParameters { get; set; }

        public PaymentResult PaymentResult { get; set; }
    }

    public class Notification
    {
        public Notification()
        {
            this.Parameters = new EventParameters();
        }

        [JsonProperty("eventType")]
        public string EventType { get; set; }

        [JsonProperty("eventParams")]
        [JsonConverter(typeof(FormEventParamsConverter))]
        public EventParameters Parameters { get; set; }

        /// <summary>
        /// EventParameters and BoolParameters read through Parameters on every access, so they
        /// follow a replacement Parameters object. They throw if Parameters has been set to null.
        /// </summary>
        public Dictionary<string, string> EventParameters { get { return this.Parameters.StringParameters; } }

        public Dictionary<string, bool> BoolParameters { get { return this.Parameters.BoolParameters; } }
    }
}
