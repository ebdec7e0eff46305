/*
 * Sends a GET for the current user's data.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;


namespace SolnoLor.SAL.Requests.Profile
{
	public class GetUserDataRequest : GetRequestBase<UserData>
	{
		public override string Url => RequestUrls.Profile.GetUserData;
	}
}
