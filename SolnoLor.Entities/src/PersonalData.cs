/*
 * Carries the user's personal data to and from JSON and adds three computed properties that are
 * never serialised. Every mapped property omits null values on write, so only filled fields are
 * sent; FullName and Passport are worked out on each read from the stored fields.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Entities
{
    /// <summary>
    /// The person's personal data; Passport is the passport among Documents.
    /// </summary>
    public class PersonalData : BaseResponse
    {
        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("middleName", NullValueHandling = NullValueHandling.Ignore)]
        public string MiddleName { get; set; }

        [JsonProperty("gender", NullValueHandling = NullValueHandling.Ignore)]
        public string Gender { get; set; }

        [JsonProperty("citizenship", NullValueHandling = NullValueHandling.Ignore)]
        public string Citizenship { get; set; }

        [JsonProperty("birthDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? BirthDate { get; set; }

        [JsonProperty("birthPlace", NullValueHandling = NullValueHandling.Ignore)]
        public string BirthPlace { get; set; }

        [JsonProperty("snils", NullValueHandling = NullValueHandling.Ignore)]
        public string Snils { get; set; }

        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
        public string Inn { get; set; }

        /// <summary>
        /// Trusted is a plain bool, so the null rule never applies and false is always written.
        /// </summary>
        [JsonProperty("trusted", NullValueHandling = NullValueHandling.Ignore)]
        public bool Trusted { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// BiomStu and LevelProfile are nullable, so unset values are left out of the JSON.
        /// </summary>
        [JsonProperty("biomStu", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BiomStu { get; set; }

        [JsonProperty("levelProfile", NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(DefaultStringEnumConverter))]
        public LevelProfileType? LevelProfile { get; set; }

        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        [JsonProperty("avatarUuid", NullValueHandling = NullValueHandling.Ignore)]
        public string AvatarUuid { get; set; }

        /// <summary>
        /// Documents is a nested collection; it too is left out when null.
        /// </summary>
        [JsonProperty("documents", NullValueHandling = NullValueHandling.Ignore)]
        public Documents Documents { get; set; }

        /// <summary>
        /// Full address of the avatar picture, filled in by the app.
        /// </summary>
        [JsonIgnore]
        public string Avatar { get; set; }

        [JsonIgnore]
        public string FullName
        {
            // Joins last, first and middle names with single spaces, skipping blank ones; for
            // LastName "A", FirstName "B" and MiddleName " " it gives "A B", and an empty string
            // when all are blank.
            get { return string.Join(" ", new[] { LastName, FirstName, MiddleName }.Where(x => !string.IsNullOrWhiteSpace(x))); }
        }

        [JsonIgnore]
        public Document Passport
        {
            // Null when Documents or its Elements is null or holds no passport; with several
            // passports the first one wins.
            get { return Documents?.Elements?.FirstOrDefault(x => x.Type == DocumentType.Passport); }
        }
    }
}
