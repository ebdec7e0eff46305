/*
 * Reads a photo reply with request metadata and a photo list. The raw list stays private, and
 * callers see only the filtered Photos.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Entities.Informers
{
    public class GibddPhotoResponse
    {
        [JsonProperty("requestTime")]
        public string RequestTime { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("reqToken")]
        public string ReqToken { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Private, but still filled from the photos key because JsonProperty opts it in for
        /// Newtonsoft.
        /// </summary>
        [JsonProperty("photos")]
        private List<Photo> InternalPhotos { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// Builds a new list on every access that holds only the photos whose Base64Value passes
        /// HasValue. If no photos arrived it returns an empty list, so the result is never null,
        /// and changing it does not touch the stored list.
        /// </summary>
        public List<Photo> Photos
            => InternalPhotos?.Where(x => x.Base64Value.HasValue()).ToList() ?? new List<Photo>();
    }

    public class Photo
    {
        [JsonProperty("base64Value")]
        public string Base64Value { get; set; }

        [JsonProperty("type")]
        public int Type { get; set; }
    }
}
