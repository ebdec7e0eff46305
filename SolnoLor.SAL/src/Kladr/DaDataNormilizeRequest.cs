/*
 * GET that normalizes an address into DaDataDetails, the same type as the details request.
 * IsAuthorizationRequired returns false, so it needs no authorization.
 */
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
	public class DaDataNormilizeRequest : GetRequestBase<DaDataDetails>
	{
		public override string Url
		{
			get { return RequestUrls.Kladr.DaDataNormalize; }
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
