/*
 * User profile response with a formatted name, Snils, id and a person block. The person block
 * lists documents, each of which reports whether its type counts as a passport and exposes its
 * series and number joined together.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Profile
{
    public class UserData : BaseResponse
    {
        [JsonProperty("formattedName")]
        public string FormattedName { get; set; }

        /// <summary>
        /// Items maps the person key.
        /// </summary>
        [JsonProperty("person")]
        public Person Items { get; set; }

        [JsonProperty("snils")]
        public string Snils { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }

    public class Person
    {
        [JsonProperty("docs")]
        public List<Docs> Docs { get; set; }
    }

    public class Docs
    {
        [JsonProperty("type")]
        [Newtonsoft.Json.JsonConverter(typeof(Entities.JsonConverters.DefaultStringEnumConverter))]
        public DocumentType Type { get; set; }

        [JsonProperty("series")]
        public string Series { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        /// <summary>
        /// Returns text rather than a flag; for example, series "1234" and number "567890" give
        /// "1234 567890", and a null part leaves only the space on that side.
        /// </summary>
        [JsonIgnore]
        public string IsPassportData => Series + " " + Number;

        /// <summary>
        /// Document types that IsPassport accepts; only Passport is listed.
        /// </summary>
        private List<DocumentType> _dulTypes = new List<DocumentType>()
        {
            DocumentType.Passport
        };

        /// <summary>
        /// True only when Type is in _dulTypes, so adding a type there widens this check.
        /// </summary>
        [JsonIgnore]
        public bool IsPassport => _dulTypes.Contains(Type);
    }
}
