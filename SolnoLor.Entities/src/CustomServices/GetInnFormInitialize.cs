/*
 * Carries the parameters for an INN form initialization request as a plain Newtonsoft.Json data
 * object: each property maps to one camelCase key, session attributes travel as a list, and
 * PageSize and PageNum set the paging.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.CustomServices.Inn;

namespace SolnoLor.Entities.CustomServices
{
    public class GetInnFormInitialize
    {
        [JsonProperty("formModelMnemonic")]
        public string FormModelMnemonic { get; set; }

        [JsonProperty("formTargetId")]
        public string FormTargetId { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("srcSystem")]
        public string SrcSystem { get; set; }

        [JsonProperty("sessionAttributes")]
        public IList<SessionAttribute> SessionAttributes { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        [JsonProperty("pageNum")]
        public int PageNum { get; set; }
    }
}
