using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class AuthorizationVALNOZOFatCodeResult : BaseResponse
    {
        [JsonProperty("fatCode")]
        public string FatCode { get; set; }
    }
}
