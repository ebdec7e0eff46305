using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Geps
{
    public class GetAgreementStatusResponse : BaseResponse
    {
        [JsonProperty("status")]
        [JsonConverter(typeof(DefaultStringEnumConverter))]
        public AgreementStatus Status { get; set; }

        /// <summary>
        /// Sent with a new status: the postal addresses the mail goes to.
        /// </summary>
        [JsonProperty("addresses", NullValueHandling = NullValueHandling.Ignore)]
        public List<GosMailAddress> Addresses { get; set; }
    }
}
