using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class CheckConfirmMobileResult : BaseResponse
    {
        [JsonProperty("result")]
        public bool Result { get; set; }
    }
}
