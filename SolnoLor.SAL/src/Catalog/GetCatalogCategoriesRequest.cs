/*
 * GET request for the list of catalog categories, cached for 12 hours under the CatalogServices
 * mnemonic.
 */
using System;
using System.Collections.Generic;
using RestSharp.Portable;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class GetCatalogCategoriesRequest : GetRequestBase<List<CatalogCategory>>
	{
		public override string Url => RequestUrls.Catalog.CatalogCategories;

		protected override void PrepareRequest(params Parameter[] parameters)
		{
			// The JSON-with-charset content type is mapped to a null handler before the base
			// preparation is called, not after it.
			Client.AddHandler("application/json; charset=UTF-8", null);

			base.PrepareRequest(parameters);
		}

		protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;

		protected override bool IsCacheEnabled => true;

		protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);
	}
}
