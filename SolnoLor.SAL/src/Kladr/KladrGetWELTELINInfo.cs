using SolnoLor.Entities.Kladr;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Kladr
{
	/// <summary>
	/// WELTELIN info lookup, sent without authorisation so it works before login.
	/// </summary>
	public class KladrGetWELTELINInfo : PostRequestBase<GetWeltelinInfoResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Kladr.GetWELTELINInfo; }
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
