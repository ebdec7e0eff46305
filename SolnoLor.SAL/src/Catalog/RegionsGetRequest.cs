/*
 * GET request for the list of regions, from the regions resource under the catalog base URL.
 * Authorization is marked as not required.
 */
using System.Collections.Generic;
using SolnoLor.Entities.Common;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
    public class RegionsGetRequest : GetRequestBase<List<Region>>
    {
        public override string Url => RequestUrls.Catalog.BaseGuCatalog;
        public override string Resource => RequestUrls.Catalog.RegionsResource;

        protected override bool IsAuthorizationRequired => false;
    }
}
