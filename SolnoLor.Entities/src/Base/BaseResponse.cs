/*
 * Base for JSON responses, exposing the server Error plus local cache bookkeeping that is never
 * serialized.
 */
using Newtonsoft.Json;
using System;

namespace SolnoLor.Entities.Base
{
    public class BaseResponse
    {
        [JsonIgnore]
        public bool HasError
        {
            get { return this.GetHasError(); }
        }

        [JsonIgnore]
        public DateTime? CacheCreateDate { get; set; }

        [JsonIgnore]
        public bool IsFromLocalCache { get; set; }

        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public virtual Error Error { get; set; }

        protected virtual bool GetHasError()
        {
            // An error counts only when its Code is not blank and is not "0". A null Error, or
            // Code "0", means success. Subclasses may override this rule.
            return !string.IsNullOrWhiteSpace(Error?.Code) && Error.Code != "0";
        }
    }
}
