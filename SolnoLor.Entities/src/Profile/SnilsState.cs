/*
 * Response carrying a single result code string alongside the fields inherited from BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class SnilsState : BaseResponse
    {
        private string _code;
        [JsonProperty("code")]
        public string Code { get { return _code; } set { _code = value; } }
    }
}
