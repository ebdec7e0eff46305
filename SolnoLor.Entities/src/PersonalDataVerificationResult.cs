/*
 * A reply carrying a request id together with a code and a message; it also implements IErrorCode.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities
{
    public class PersonalDataVerificationResult : BaseResponse, IErrorCode
    {
        [JsonProperty("requestId")]
        public string RequestId { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
