/*
 * Describes the document that a fine or debt is tied to. It holds a type name and enum type,
 * number and series, inn and kpp, the vehicle plate and name, and a kid entry that holds a first
 * name.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Informers
{
    public class FineDocument
    {
        [JsonProperty("typeName")]
        public string TypeName { get; set; }

        /// <summary>
        /// DefaultStringEnumConverter turns the type string into FineDocumentType, while typeName
        /// keeps the text as it was sent.
        /// </summary>
        [JsonProperty("type"), JsonConverter(typeof(DefaultStringEnumConverter))]
        public FineDocumentType Type { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("series")]
        public string Series { get; set; }

        [JsonProperty("inn")]
        public string Inn { get; set; }

        [JsonProperty("kpp")]
        public string Kpp { get; set; }

        [JsonProperty("numberPlate")]
        public string NumberPlate { get; set; }

        [JsonProperty("carName")]
        public string CarName { get; set; }

        [JsonProperty("kid")]
        public DocumentKid Kid { get; set; }
    }

    public class DocumentKid
    {
        [JsonProperty("firstName")]
        public string FirstName { get; set; }
    }
}
