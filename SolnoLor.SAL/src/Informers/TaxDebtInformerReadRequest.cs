/*
 * GET that reads the tax-debt informer state into TaxDebtInformerReadResult.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities.Informers;

namespace SolnoLor.SAL.Requests.Informers
{
    public class TaxDebtInformerReadRequest : GetRequestBase<TaxDebtInformerReadResult>
    {
        /// <summary>
        /// PreventCache is true, as in the fines and judicial-debt reads, unlike the informer
        /// fetches.
        /// </summary>
        protected override bool PreventCache
        {
            get { return true; }
        }

        public override string Url
        {
            get { return RequestUrls.Informers.TaxDebtRead; }
        }
    }
}
