/*
 * GET that detects the region into DetectRegionResult from a Profile URL, with
 * IsAuthorizationRequired overridden to true.
 */
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Map
{
	public class DetectRegionRequest : GetRequestBase<DetectRegionResult>
	{
		public override string Url
		{
			get { return RequestUrls.Profile.DetectRegion; }
		}

		protected override bool IsAuthorizationRequired
		{
			get { return true; }
		}
	}
}
