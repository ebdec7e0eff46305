/*
 * GET request to the catalogs-length resource under the catalog base URL, returning a
 * CatalogsLengthResponse, with authorization marked as not required.
 */
using SolnoLor.Entities.OfflineServices;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class CatalogsLengthGetRequest : GetRequestBase<CatalogsLengthResponse>
	{
		public override string Url => RequestUrls.Catalog.BaseGuCatalog;

		public override string Resource => RequestUrls.Catalog.CatalogsLengthResource;

		protected override bool IsAuthorizationRequired => false;
	}
}
