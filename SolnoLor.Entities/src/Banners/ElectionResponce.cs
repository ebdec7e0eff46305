/*
 * Extends the shared response type with a vote timestamp, read by Newtonsoft.Json from JSON key
 * voteDate.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System;

namespace SolnoLor.Entities.Banners
{
    public class ElectionResponce : BaseResponse
    {
        [JsonProperty("voteDate")]
        public DateTimeOffset Date { get; set; }
    }
}
