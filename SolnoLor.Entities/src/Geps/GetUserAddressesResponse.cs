/*
 * Response holding the user's mail addresses under the JSON key addresses.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Geps
{
    public class GetUserAddressesResponse : BaseResponse
    {
        [JsonProperty("addresses")]
        public List<GosMailAddress> Addresses { get; set; }
    }
}
