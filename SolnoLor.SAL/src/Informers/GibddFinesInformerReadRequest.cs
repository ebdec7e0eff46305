/*
 * GET that reads the fines informer state into GibddInformerReadResult.
 */
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
    public class GibddFinesInformerReadRequest : GetRequestBase<GibddInformerReadResult>
    {
        /// <summary>
        /// PreventCache is true here, unlike the informer fetch requests, which turn IsCacheEnabled
        /// on.
        /// </summary>
        protected override bool PreventCache
        {
            get { return true; }
        }

        public override string Url
        {
            get { return RequestUrls.Informers.GibddFinesRead; }
        }
    }
}
