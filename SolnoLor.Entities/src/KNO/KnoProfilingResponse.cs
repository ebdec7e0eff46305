/*
 * Lists profiling entries on top of BaseResponse; ProfilingResults is null when the key is
 * missing.
 */
namespace SolnoLor.Entities.KNO
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using SolnoLor.Entities.Base;

    public class KnoProfilingResponse : BaseResponse
    {
        [JsonProperty("profilingResults")]
        public List<KnoProfilingItem> ProfilingResults { get; set; }
    }
}
