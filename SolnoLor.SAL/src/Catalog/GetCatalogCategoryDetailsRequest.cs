/*
 * GET request for one catalog category, cached for 12 hours under the CatalogServices mnemonic.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class GetCatalogCategoryDetailsRequest : GetRequestBase<CatalogCategory>
	{
		private readonly string _url;

		public GetCatalogCategoryDetailsRequest(string categoryName)
		{
			// The name is appended as is, with no escaping. For the name "health", the URL is the
			// categories URL followed directly by health. A null name adds nothing.
			this._url = $"{RequestUrls.Catalog.CatalogCategories}{categoryName}";
		}

		public override string Url => this._url;

		protected override void PrepareRequest(params Parameter[] parameters)
		{
			// Maps the JSON-with-charset content type to null before the base preparation runs.
			this.Client.AddHandler("application/json; charset=UTF-8", null);

			base.PrepareRequest(parameters);
		}

		protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;
		protected override bool IsCacheEnabled => true;
		protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);
	}
}
