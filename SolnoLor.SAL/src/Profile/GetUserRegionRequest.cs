/*
 * Sends a GET on the same URL that SaveUserRegionRequest posts to, and requires authorization.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
	public class GetUserRegionRequest : GetRequestBase<UserRegion>
	{
		public override string Url => RequestUrls.Profile.SaveUserRegion;
		protected override bool IsAuthorizationRequired => true;
	}
}
