/*
 * A response whose "passport" field is read into a PassportSlim, with BaseResponse error handling.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Catalog
{
    public class CatalogPassportResponse : BaseResponse
    {
        [JsonProperty("passport")]
        public PassportSlim Passport { get; set; }
    }
}
