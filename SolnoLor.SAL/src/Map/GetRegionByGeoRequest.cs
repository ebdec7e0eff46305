/*
 * GET of a region entry by geographic position from a Profile URL, with IsAuthorizationRequired
 * overridden to true.
 */
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Map
{
	public class GetRegionByGeoRequest : GetRequestBase<RegionEntry>
	{
		public override string Url
		{
			get { return RequestUrls.Profile.RegionGeo; }
		}

		protected override bool IsAuthorizationRequired
		{
			get { return true; }
		}
	}
}
