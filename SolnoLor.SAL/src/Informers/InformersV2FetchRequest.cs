/*
 * Generic cached GET of the V2 informer, where the caller picks the response type. The address is
 * a base URL plus a fetch resource path.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{

    public class InformersV2FetchRequest<TType> : GetRequestBase<TType>
    {
        public override string Url
        {
            get { return RequestUrls.Informers.BaseV2Informer; }
        }

        public override string Resource
        {
            get { return RequestUrls.Informers.FetchV2Resource; }

        }

        protected override bool IsCacheEnabled
        {
            get { return true; }
        }

        protected override TimeSpan? TimeToLive
        {
            // Cached replies live 365 days, against one day for the common fetch.
            get { return TimeSpan.FromDays(365); }
        }

        protected override CacheMnemonic Mnemonic
        {
            // Uses the same Informers mnemonic as InformersCommonFetchRequest.
            get { return CacheMnemonic.Informers; }
        }
    }
}
