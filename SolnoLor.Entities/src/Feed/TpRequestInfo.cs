using System;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Feed
{
    /// <summary>
    /// Request of a third-party organisation attached to an order: who asks, until when, how the
    /// user confirmed it and its state.
    /// </summary>
    public class TpRequestInfo
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("orgName")]
        public string OrgName { get; set; }

        [JsonProperty("expire")]
        public DateTime Expire { get; set; }

        [JsonProperty("channel")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public ConfirmationChannel Channel { get; set; }

        [JsonProperty("status")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public ThirdPartyOrderStatus Status { get; set; }
    }

    /// <summary>
    /// How a third-party request was confirmed; unknown strings read as Unknown (no confirmation).
    /// </summary>
    public enum ConfirmationChannel
    {
        Unknown,
        NoConfirmation = Unknown,
        Email,
        Sms,
        Push,
        Pguprovider
    }
}
