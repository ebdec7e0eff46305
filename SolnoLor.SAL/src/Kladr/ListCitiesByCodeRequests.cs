/*
 * POST listing cities by code into KladrResponse. Authorization is switched off, the same as the
 * regions, districts, towns and streets lists.
 */
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
    public class ListCitiesByCodeRequests : PostRequestBase<KladrResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Kladr.KladrListCitiesByCode; }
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
