using System.Net.Http;
using SolnoLor.Entities.Common;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
	/// <summary>
	/// Approves the digital-profile consents with a POST on the VALNOZO host. The call needs
	/// authorization.
	/// </summary>
	public class ApproveDigitalProfilePermissionsRequest : ValnozoRequestBase
	{
		public override string Resource => RequestUrls.Consents.ApproveDigitalProfilePermissionsResource;
		public override string Url => RequestUrls.BaseValnozo;
		protected override bool IsAuthorizationRequired => true;
		public override HttpMethod Method => HttpMethod.Post;
	}
}
