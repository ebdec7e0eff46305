/*
 * Reads the list of federal departments from the JSON field "FED", with BaseResponse error
 * handling.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Catalog
{
    // ReSharper disable once InconsistentNaming
    public class FederalDepartmentsListResponse : BaseResponse
    {
        [JsonProperty("FED")]
        public List<FederalDepartment> FederalDepartments { get; set; }
    }
}
