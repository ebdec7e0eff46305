/*
 * Wraps the details of one violation record under a content key. The record holds ids, vehicle
 * data, the offense, its date and time, the issuing document, department data and a signature.
 * CanLoadPhoto combines several of these fields so callers can check that a photo request has
 * every input it needs before sending it.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Informers
{
    public class GibddDetailsResponse
    {
        [JsonProperty("content")]
        public GibddDetailsContent Content { get; set; }
    }

    public class GibddDetailsContent
    {
        private string _divCode;

        [JsonProperty("uin")]
        public string Uin { get; set; }

        [JsonProperty("stsNumber")]
        public string StsNumber { get; set; }

        [JsonProperty("carNumber")]
        public string CarNumber { get; set; }

        [JsonProperty("carModel")]
        public string CarModel { get; set; }

        [JsonProperty("offense")]
        public string Offense { get; set; }

        [JsonProperty("violationDate")]
        public string ViolationDate { get; set; }

        [JsonProperty("violationTime")]
        public string ViolationTime { get; set; }

        [JsonProperty("docNum")]
        public string DocNum { get; set; }

        [JsonProperty("docDate")]
        public string DocDate { get; set; }

        [JsonProperty("deptCode")]
        public string DeptCode { get; set; }

        [JsonProperty("offenseDivision")]
        public string OffenseDivision { get; set; }

        [JsonProperty("offenseDivisionName")]
        public string OffenseDivisionName { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }

        /// <summary>
        /// Read through JsonBoolConverter instead of the default boolean reader.
        /// </summary>
        [JsonProperty("hasPhoto"), JsonConverter(typeof(JsonBoolConverter))]
        public bool HasPhoto { get; set; }

        /// <summary>
        /// Computed rather than read, and kept out of JSON output by JsonIgnore. It is true only
        /// when HasPhoto is set and DeptCode, Uin, CarNumber and Signature all pass HasValue. For
        /// example, if HasPhoto is true but Signature fails HasValue, the result is false. If
        /// HasPhoto is false, the string checks are not run.
        /// </summary>
        [JsonIgnore]
        public bool CanLoadPhoto
            => HasPhoto && DeptCode.HasValue() && Uin.HasValue() && CarNumber.HasValue() && Signature.HasValue();
    }
}
