/*
 * POST for Kladr info into GetInfoResponse. IsAuthorizationRequired is overridden to false,
 * matching the Kladr list requests.
 */
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
    public class GetInfoRequests : PostRequestBase<GetInfoResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Kladr.KladrGetInfo; }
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
