using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
	/// <summary>
	/// WELTELIN address search, sent without authorisation so it works before login.
	/// </summary>
	public class KladrFindWELTELINAddress : PostRequestBase<FindWeltelinAddressResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Kladr.FindWELTELINAddress; }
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
