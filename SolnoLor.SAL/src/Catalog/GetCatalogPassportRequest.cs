/*
 * GET request for one service passport, cached for 12 hours under the CatalogServices mnemonic.
 */
using System;
using RestSharp.Portable;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Catalog;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class GetCatalogPassportRequest : GetRequestBase<CatalogPassportResponse>
	{
		private readonly string _url;

		public GetCatalogPassportRequest(string passportId)
		{
			// The id is appended unescaped. For id "42", the URL is the PassportDetails URL
			// followed by 42. A null id leaves just the PassportDetails URL.
			_url = $"{RequestUrls.Catalog.PassportDetails}{passportId}";
		}

		public override string Url => _url;

		protected override void PrepareRequest(params Parameter[] parameters)
		{
			// Maps the JSON-with-charset content type to null before the base preparation runs.
			Client.AddHandler("application/json; charset=UTF-8", null);

			base.PrepareRequest(parameters);
		}

		protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;

		protected override bool IsCacheEnabled => true;

		protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);
	}
}
