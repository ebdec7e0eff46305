/*
 * A generic collection envelope. It adds to BaseResponse the elements of type T, size counts,
 * state facts and an ETag, and each of these is skipped in JSON when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SolnoLor.Entities.Base
{
    public class BaseGetCollectionResponse<T> : BaseResponse
    {
        [JsonProperty("stateFacts", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> StateFacts { get; set; }

        /// <summary>
        /// Size and TotalSize are nullable, so an absent value stays null instead of reading as 0.
        /// </summary>
        [JsonProperty("size", NullValueHandling = NullValueHandling.Ignore)]
        public int? Size { get; set; }

        [JsonProperty("totalSize", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalSize { get; set; }

        [JsonProperty("eTag", NullValueHandling = NullValueHandling.Ignore)]
        public string ETag { get; set; }

        [JsonProperty("elements", NullValueHandling = NullValueHandling.Ignore)]
        public List<T> Elements { get; set; }
    }
}
