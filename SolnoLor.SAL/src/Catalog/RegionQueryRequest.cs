/*
 * GET request to the profile region-query URL, returning a list of RegionEntry, with authorization
 * marked as not required.
 */
using System.Collections.Generic;
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class RegionQueryRequest : GetRequestBase<List<RegionEntry>>
	{
		public override string Url => RequestUrls.Profile.RegionQuery;

		protected override bool IsAuthorizationRequired => false;
	}
}
