/*
 * GET request for one online service's details through the newer online-service resource under the
 * base URL, with authorization marked as not required.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class CatalogServiceOnlineNewGetRequest : GetRequestBase<CatalogServiceDetails>
	{
		public override string Url => RequestUrls.BaseGuUrl;

		public override string Resource => RequestUrls.Catalog.OnlineServiceNewResource;

		protected override bool IsAuthorizationRequired => false;

		/// <summary>
		/// Same CatalogServices mnemonic and 12-hour lifetime as the other catalog service
		/// requests.
		/// </summary>
		protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;
		protected override bool IsCacheEnabled => true;
		protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);
	}
}
