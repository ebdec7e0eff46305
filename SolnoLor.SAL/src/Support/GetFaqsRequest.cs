/*
 * Describes a cached GET of the bare FAQ address, returning a list of FaqChild under the
 * WITHOUT_OBJECTID mnemonic.
 */
using System;
using System.Collections.Generic;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Support
{
    public class GetFaqsRequest : GetRequestBase<List<FaqChild>>
    {
        public override string Url { get { return RequestUrls.Support.GetFaqs; } }

        protected override bool IsCacheEnabled { get { return true; } }

        protected override CacheMnemonic Mnemonic { get { return CacheMnemonic.WITHOUT_OBJECTID; } }

        /// <summary>
        /// Sixty minutes, far shorter than the 365 days the main and category FAQ requests keep.
        /// </summary>
        protected override TimeSpan? TimeToLive { get { return TimeSpan.FromMinutes(60); } }
    }
}
