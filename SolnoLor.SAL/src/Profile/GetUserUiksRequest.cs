/*
 * Sends a GET for the user's UIK entries and reads them as a list.
 */
using System.Collections.Generic;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;


namespace SolnoLor.SAL.Requests.Profile
{
	public class GetUserUiksRequest : GetRequestBase<List<UserUiks>>
	{
		public override string Url => RequestUrls.Profile.GetUserUiks;
	}
}
