/*
 * Describes a cached GET of the FAQ category resource under the FAQ address, read as
 * FaqCategoryResponse.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Support
{
    public class GetFaqsCategoryRequest : GetRequestBase<FaqCategoryResponse>
    {
        public override string Url { get { return RequestUrls.Support.GetFaqs; } }

        public override string Resource { get { return RequestUrls.Support.GetFaqCategoryResource; } }

        protected override bool IsCacheEnabled { get { return true; } }

        /// <summary>
        /// Cached under WITHOUT_OBJECTID for 365 days, like the main FAQ request, while the plain
        /// FAQ list keeps 60 minutes.
        /// </summary>
        protected override CacheMnemonic Mnemonic { get { return CacheMnemonic.WITHOUT_OBJECTID; } }

        protected override TimeSpan? TimeToLive { get { return TimeSpan.FromDays(365); } }
    }
}
