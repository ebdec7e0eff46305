/*
 * GET request for the list of online catalog services, deserialized into CatalogServices, with
 * authorization marked as not required and caching turned off.
 */
using SolnoLor.Entities.OfflineServices;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class CatalogGetOnlineServicesRequest : GetRequestBase<CatalogServices>
	{
		public override string Url => RequestUrls.Catalog.OnlineServices;
		protected override bool IsAuthorizationRequired => false;
		protected override bool IsCacheEnabled => false;
	}
}
