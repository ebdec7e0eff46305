/*
 * Describes a GET of the online services catalog into OnlineCatalogServicesResponse. Caching is
 * enabled under the OBJECTTYPE_ONLY mnemonic with a time to live of ten days.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Services
{
    public class GetOnlineServicesRequest : GetRequestBase<OnlineCatalogServicesResponse>
    {
        public override string Url { get { return RequestUrls.Services.OnlineCatalog; } }

        protected override CacheMnemonic Mnemonic { get { return CacheMnemonic.OBJECTTYPE_ONLY; } }

        protected override TimeSpan? TimeToLive { get { return TimeSpan.FromDays(10); } }

        protected override bool IsCacheEnabled { get { return true; } }
    }
}
