namespace SolnoLor.Entities.Orgs
{
    using System;
    using System.Collections.Generic;

    using JsonConverters;

    using Newtonsoft.Json;

    using Profile;

    /// <summary>
    /// Provides the data of the organization employee.
    /// </summary>
    public class EmployeeData : BasePersonalData
    {
        /// <summary>
        /// Gets or sets whether verification of employee.
        /// </summary>
        [JsonProperty("verifying", NullValueHandling = NullValueHandling.Ignore)]
        public bool Verifying { get; set; }

        /// <summary>
        /// Gets or sets oid of ID document of employee.
        /// </summary>
        [JsonProperty("rldDoc", NullValueHandling = NullValueHandling.Ignore)]
        public long RldDoc { get; set; }

        /// <summary>
        /// Gets or sets avatar guid.
        /// </summary>
        [JsonProperty("avatarUuid", NullValueHandling = NullValueHandling.Ignore)]
        public Guid AvatarGuid { get; set; }

        /// <summary>
        /// Gets or sets confirmation step of registration process.
        /// </summary>
        [JsonProperty("regCtxCfmSte", NullValueHandling = NullValueHandling.Ignore)]
        public string RegCtxCfmSte { get; set; }

        /// <summary>
        /// Gets or sets registration process type of employee.
        /// </summary>
        [JsonProperty("regType", NullValueHandling = NullValueHandling.Ignore)]
        public string RegType { get; set; }

        /// <summary>
        /// Gets or sets whether contains confirmation code.
        /// </summary>
        [JsonProperty("containsUpCfmCode", NullValueHandling = NullValueHandling.Ignore)]
        public bool ContainsUpCfmCode { get; set; }

        /// <summary>
        /// Gets or sets chosen confirm types.
        /// </summary>
        [JsonProperty("chosenCfmTypes", NullValueHandling = NullValueHandling.Ignore)]
        public IList<string> ChosenCfmTypes { get; set; }

        /// <summary>
        /// Gets or sets the UID of resource in ETag.
        /// </summary>
        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        /// <summary>
        /// Gets or sets employee first name.
        /// </summary>
        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public new string FirstName { get; set; }

        /// <summary>
        /// Gets or sets employee last name.
        /// </summary>
        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public new string LastName { get; set; }

        /// <summary>
        /// Gets or sets middle name.
        /// </summary>
        [JsonProperty("middleName", NullValueHandling = NullValueHandling.Ignore)]
        public new string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        [JsonProperty("birthDate", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeWithFormatConverter), "dd.MM.yyyy")]
        public new DateTime? BirthDate { get; set; }

        /// <summary>
        /// Gets or sets the birth place.
        /// </summary>
        [JsonProperty("birthPlace", NullValueHandling = NullValueHandling.Ignore)]
        public string BirthPlace { get; set; }

        /// <summary>
        /// Gets or sets the gender.
        /// </summary>
        [JsonProperty("gender", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public EmployeeGender Gender { get; set; }

        /// <summary>
        /// Gets or sets the citizenship.
        /// </summary>
        [JsonProperty("citizenship", NullValueHandling = NullValueHandling.Ignore)]
        public string Citizenship { get; set; }

        /// <summary>
        /// Gets or sets the SNILS.
        /// </summary>
        [JsonProperty("snils", NullValueHandling = NullValueHandling.Ignore)]
        public string Snils { get; set; }

        /// <summary>
        /// Gets or sets the INN.
        /// </summary>
        [JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
        public string Inn { get; set; }

        /// <summary>
        /// Gets or sets the date of the last change.
        /// </summary>
        [JsonProperty("updatedOn", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(UnixDateTimeMilisecConverter))]
        public DateTime UpdatedOn { get; set; }

        /// <summary>
        /// Gets or sets the status of the employee.
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the oid of identification document.
        /// </summary>
        [JsonProperty("rIdDoc", NullValueHandling = NullValueHandling.Ignore)]
        public int RIdDoc { get; set; }
    }
}
