/*
 * Cached GET of the pay informer into InformersCommonResponse. It uses the same URL as the short
 * fetch, which has no cache overrides.
 */
using System;
using SolnoLor.Utilities;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Informers
{
    public class InformersCommonFetchRequest : GetRequestBase<InformersCommonResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Informers.PayInformer; }
		}

        protected override bool IsCacheEnabled
        {
            get { return true; }
        }

        protected override TimeSpan? TimeToLive
        {
            // One day, far shorter than the 365 days of the V2 fetch.
            get { return TimeSpan.FromDays(1); }
        }

        protected override CacheMnemonic Mnemonic
        {
            // Uses the same Informers mnemonic as InformersV2FetchRequest.
            get { return CacheMnemonic.Informers; }
        }
    }
}
