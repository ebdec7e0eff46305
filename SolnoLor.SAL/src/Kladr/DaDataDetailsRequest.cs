/*
 * GET for address details into DaDataDetails, with IsAuthorizationRequired returning false.
 */
using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
	public class DaDataDetailsRequest : GetRequestBase<DaDataDetails>
	{
		public override string Url
		{
		    // Only the base URL is given here; the path comes from Resource.
		    get { return RequestUrls.BaseGuUrl;  }
		}

		public override string Resource
		{
			// The details resource path appended to BaseGuUrl.
			get { return RequestUrls.Kladr.DaDataDetailsResource; }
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
