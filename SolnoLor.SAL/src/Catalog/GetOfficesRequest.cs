/*
 * GET request for the offices that serve one service, cached for 12 hours under the
 * CatalogServices mnemonic.
 */
using System;
using RestSharp.Portable;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class GetOfficesRequest : GetRequestBase<GetOfficesResponse>
	{
		private readonly string _url;

		public GetOfficesRequest(string serviceId)
		{
			// string.Format puts the service id in place of each {0} in OfficesFormat. A null id
			// becomes an empty string.
			_url = string.Format(RequestUrls.Catalog.OfficesFormat, serviceId);
		}

		public override string Url => _url;

		protected override bool IsCacheEnabled => true;
		protected override CacheMnemonic Mnemonic => CacheMnemonic.CatalogServices;

		protected override TimeSpan? TimeToLive => TimeSpan.FromHours(12);

		protected override void PrepareRequest(params Parameter[] parameters)
		{
			// Maps the JSON-with-charset content type to null before the base preparation runs.
			Client.AddHandler("application/json; charset=UTF-8", null);
			base.PrepareRequest(parameters);
		}
	}
}
