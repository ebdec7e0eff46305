/*
 * GET request for the passports of one regional category, returned as a list of Passport and
 * cached for 12 hours under the CatalogServices mnemonic.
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
	public class GetRegionalCategoryServices : GetRequestBase<List<Passport>>
	{
		private readonly string _url;

		public GetRegionalCategoryServices(string categoryName)
		{
			// The name is appended unescaped. For "family", the URL is RegionCategoryServices
			// followed by family. A null name leaves just RegionCategoryServices.
			this._url = $"{RequestUrls.Catalog.RegionCategoryServices}{categoryName}";
		}

		public override string Url => this._url;

		protected override void PrepareRequest(params Parameter[] parameters)
		{
			// Maps the JSON-with-charset content type to null before the base preparation.
			this.Client.AddHandler("application/json; charset=UTF-8", null);

			base.PrepareRequest(parameters);
		}

		protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;

		protected override bool IsCacheEnabled => true;

		protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);
	}
}
