/*
 * POST listing towns by code into KladrResponse. Authorization is switched off, the same as the
 * regions, districts, cities and streets lists.
 */
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
    public class ListTownsByCodeRequests : PostRequestBase<KladrResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Kladr.KladrListTownsByCode; }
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
