/*
 * GET request for one online service's details, built from the base URL and the online-service
 * resource, with authorization marked as not required.
 */
using System;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class CatalogServiceOnlineGetRequest : GetRequestBase<CatalogServiceDetails>
	{
		public override string Url => RequestUrls.BaseGuUrl;

		public override string Resource => RequestUrls.Catalog.OnlineServiceResource;

		protected override bool IsAuthorizationRequired => false;

		/// <summary>
		/// Shares the CatalogServices cache mnemonic with the other catalog requests; entries live
		/// for 12 hours.
		/// </summary>
		protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;
		protected override bool IsCacheEnabled => true;
		protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);
	}
}
