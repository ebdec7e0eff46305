using SolnoLor.Entities;
using SolnoLor.Entities.Common;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
	/// <summary>
	/// Reads the digital-profile consents on the VALNOZO host; the request carries authorization.
	/// </summary>
	public class DigitalProfilePermissionsRequest : GetValnozoRequestBase<DigitalProfilePermissionsResponse>
	{
		public override string Resource => RequestUrls.Consents.DigitalProfilePermissionsResource;
		public override string Url => RequestUrls.BaseValnozo;
		protected override bool IsAuthorizationRequired => true;
	}
}
