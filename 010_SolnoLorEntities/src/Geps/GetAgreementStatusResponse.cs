using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Geps
{
    public class GetAgreementStatusResponse : BaseResponse
    {
        [JsonProperty("status")]
        public bool Status { get; set; }
    }
}
