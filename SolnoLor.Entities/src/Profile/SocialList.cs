/*
 * List of social channel entries with a size and state-fact strings, on top of the BaseResponse
 * fields.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Profile
{
    public class SocialList : BaseResponse
    {
        [JsonProperty("stateFacts")]
        public List<string> StateFacts { get; set; }

        /// <summary>
        /// Size is taken from the payload and is not checked against Elements.Count.
        /// </summary>
        [JsonProperty("size")]
        public int Size { get; set; }

        [JsonProperty("elements")]
        public List<SocialItem> Elements { get; set; }
    }
}
