/*
 * GET that reads the judicial-debt informer state into JudicialDebtInformerReadResult.
 */
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class JudicialDebtInformerReadRequest : GetRequestBase<JudicialDebtInformerReadResult>
    {
        /// <summary>
        /// PreventCache is true, as in the other informer read requests, unlike the fetches that
        /// enable caching.
        /// </summary>
        protected override bool PreventCache
        {
            get { return true; }
        }

        public override string Url
        {
            get { return RequestUrls.Informers.JudicialDebtRead; }
        }
    }
}
