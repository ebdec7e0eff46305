using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    /// <summary>
    /// A vehicle of the person or the organisation; an error answer carries Code and Message.
    /// </summary>
    public class Vehicle : BaseResponse, IErrorCode
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("numberPlate", NullValueHandling = NullValueHandling.Ignore)]
        public string NumberPlate { get; set; }

        [JsonProperty("regCertificate", NullValueHandling = NullValueHandling.Ignore)]
        public RegCertificate RegCertificate { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        /// <summary>
        /// Series and number as shown on the form: joined by a space when a number is present,
        /// otherwise the series alone.
        /// </summary>
        [JsonIgnore]
        public string RegSertificateString => RegCertificate == null ? null
            : !string.IsNullOrEmpty(RegCertificate.Number) || !string.IsNullOrEmpty(RegCertificate.Series) && RegCertificate.Series.Length > 4
                ? RegCertificate.Series + " " + RegCertificate.Number
                : RegCertificate.Series;
    }
}
