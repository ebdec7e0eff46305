using System;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// Name and birth date shared by the person's and an employee's personal data; dates travel
    /// as "dd.MM.yyyy".
    /// </summary>
    public class BasePersonalData : BaseResponse
    {
        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [JsonProperty("middleName", NullValueHandling = NullValueHandling.Ignore)]
        public string MiddleName { get; set; }

        [JsonProperty("birthDate", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DateTimeWithFormatConverter), "dd.MM.yyyy")]
        public DateTime? BirthDate { get; set; }
    }
}
