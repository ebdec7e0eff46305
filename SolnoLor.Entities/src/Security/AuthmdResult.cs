using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class AuthmdResult : BaseResponse
    {
        [JsonProperty("entToken")]
        public string EntToken { get; set; }
    }
}
