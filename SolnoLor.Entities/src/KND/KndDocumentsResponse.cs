/*
 * Wraps GepsDetail under the "detail" key; Detail stays null when absent.
 */
namespace SolnoLor.Entities.KND
{
    using Newtonsoft.Json;

    public class KndDocumentsResponse
    {
        [JsonProperty("detail")]
        public GepsDetail Detail { get; set; }
    }
}
