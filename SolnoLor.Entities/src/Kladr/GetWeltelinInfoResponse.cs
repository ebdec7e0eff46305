/*
 * Wraps one AddressInfo read from the "address" key on top of BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Kladr
{
    public class GetWeltelinInfoResponse : BaseResponse
    {
        [JsonProperty("address")]
        public AddressInfo Address { get; set; }
    }
}
