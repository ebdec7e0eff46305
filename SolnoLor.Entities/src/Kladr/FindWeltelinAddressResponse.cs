/*
 * Binds an "addresses" list in which each entry pairs a code with an address string.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Kladr
{
    public class FindWeltelinAddressResponse : BaseResponse
    {
        [JsonProperty("addresses")]
        public List<Address> Addresses { get; set; }
    }

    public class Address
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// The JSON key "address" is read into AddressString.
        /// </summary>
        [JsonProperty("address")]
        public string AddressString { get; set; }
    }
}
