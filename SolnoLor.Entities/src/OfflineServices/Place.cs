using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// An office where a service is provided: its title, address, contacts and opening hours
    /// (HTML text; ScheduleFormatted is the plain text).
    /// </summary>
    public class Place
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("address")]
        public PlaceAddress Address { get; set; }

        [JsonProperty("contacts")]
        public PlaceContacts Contacts { get; set; }

        [JsonProperty("schedule")]
        public string Schedule { get; set; }

        [JsonIgnore]
        public string ScheduleFormatted => TextHelper.ClearHtmlTags2(Schedule, true);
    }

    public class PlaceAddress
    {
        [JsonProperty("addressString")]
        public string AddressString { get; set; }
    }

    /// <summary>
    /// Office contacts; Fax may hold several comma-separated numbers.
    /// </summary>
    public class PlaceContacts
    {
        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("fax")]
        public string Fax { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("web")]
        public string Web { get; set; }
    }
}
