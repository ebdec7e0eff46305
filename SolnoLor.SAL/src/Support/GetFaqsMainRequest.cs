/*
 * Describes a cached GET of the FAQ address with "main" appended directly, no separator added,
 * read as FaqChildsResponse.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Support
{
    public class GetFaqsMainRequest : GetRequestBase<FaqChildsResponse>
    {
        public override string Url { get { return RequestUrls.Support.GetFaqs + "main"; } }

        protected override bool IsCacheEnabled { get { return true; } }

        protected override CacheMnemonic Mnemonic { get { return CacheMnemonic.WITHOUT_OBJECTID; } }

        /// <summary>
        /// Kept for 365 days under WITHOUT_OBJECTID, matching GetFaqsCategoryRequest.
        /// </summary>
        protected override TimeSpan? TimeToLive { get { return TimeSpan.FromDays(365); } }
    }
}
