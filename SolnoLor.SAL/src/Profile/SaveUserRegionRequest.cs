/*
 * Sends a POST that saves the user's region, and requires authorization.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
	public class SaveUserRegionRequest : PostRequestBase
	{
		public override string Url => RequestUrls.Profile.SaveUserRegion;
		protected override bool IsAuthorizationRequired => true;
	}
}
