using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// An address of the person (registration or living); the common address fields are in
    /// AbstractAddress. AsString is the text form a mailbox address came with; TempGuid marks an
    /// address not yet saved and MarkedForDelete one to delete on save; these three are never sent.
    /// </summary>
    public class Address : AbstractAddress
    {
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(DefaultStringEnumConverter))]
        public AddressType Type { get; set; }

        [JsonIgnore]
        public string AsString { get; set; }

        [JsonIgnore]
        public string TempGuid { get; set; }

        [JsonIgnore]
        public bool MarkedForDelete { get; set; }

        [JsonProperty("settlement", NullValueHandling = NullValueHandling.Ignore)]
        public string Settlement { get; set; }

        [JsonProperty("area", NullValueHandling = NullValueHandling.Ignore)]
        public string Area { get; set; }

        [JsonProperty("additionArea", NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionArea { get; set; }

        [JsonProperty("additionAreaStreet", NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionAreaStreet { get; set; }
    }
}
