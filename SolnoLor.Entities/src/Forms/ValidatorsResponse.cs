/*
 * A base response that carries a list of validators under the "validators" key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Forms
{
    public class ValidatorsResponse : BaseResponse
    {
        [JsonProperty("validators")]
        public List<Validator> Validators { get; set; }
    }
}
