/*
 * Fetches the life-situation categories for a region, limited to one person type. It builds two
 * query parameters, passes them to a single request, and returns that request's response
 * unchanged.
 */
using System.Collections.Generic;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Requests.Catalog;
using System.Threading.Tasks;
using RestSharp.Portable;
using System;
using CatalogEntities = SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Catalog;

namespace SolnoLor.ContentProviders.Services
{
    public class CatalogContentProvider_Personal : CatalogContentProvider, ICatalogContentProvider_Personal
    {
        public async Task<BaseServiceResponse<List<SituationsCategory>>> LifeSituations(string region)
        {
            GetLifeSituationsServicesRequest lifeRequest = new GetLifeSituationsServicesRequest();

            Parameter regionParameter = new Parameter()
            {
                Name = "region",
                Value = region,
                Type = ParameterType.Query
            };

            // The person type is fixed to PERSON, so callers choose only the region and every call
            // filters on that same type.
            Parameter typePerson = new Parameter()
            {
                Name = "personTypes",
                Value = "PERSON",
                Type = ParameterType.Query
            };

            return await lifeRequest.Execute(regionParameter, typePerson);
        }
    }
}
