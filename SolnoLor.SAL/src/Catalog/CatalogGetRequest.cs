/*
 * GET request that fetches the catalog as raw bytes from the catalog base URL and resource, with
 * authorization marked as not required.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class CatalogGetRequest : GetRequestBase<byte[]>
	{
		public override string Url => RequestUrls.Catalog.BaseGuCatalog;
		public override string Resource => RequestUrls.Catalog.GetCatalogResource;

		protected override bool IsAuthorizationRequired => false;
	}
}
