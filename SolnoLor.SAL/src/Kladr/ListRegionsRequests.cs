/*
 * POST listing regions into KladrResponse. Unlike the sibling lists, its URL constant has no Kladr
 * prefix, and authorization is switched off.
 */
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
    public class ListRegionsRequests : PostRequestBase<KladrResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Kladr.ListRegions; }
        }

        protected override bool IsAuthorizationRequired
        {
            get
            {
                return false;
            }
        }
    }
}
