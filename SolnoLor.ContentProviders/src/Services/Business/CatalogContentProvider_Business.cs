using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;
using SolnoLor.SAL.Requests.Catalog;

namespace SolnoLor.ContentProviders.Services.Business
{
	public class CatalogContentProvider_Business : CatalogContentProvider, ICatalogContentProvider_Business
	{
		/// <summary>
		/// Loads life-situation service categories for the given region, filtered by legal-entity
		/// type; both values go into the query string.
		/// </summary>
		public async Task< BaseServiceResponse< List< SituationsCategory > > > LifeSituations( string region, Type legalType )
		{
			var request = new GetLifeSituationsServicesRequest();
			var regionParameter = new Parameter() { Name = "region", Value = region, Type = ParameterType.Query };

			// The legal-entity type is sent as its request string in the personTypes query parameter.
			var personTypesValue = legalType.ToRequestString();
			var personTypes = new Parameter() { Name = "personTypes", Value = personTypesValue, Type = ParameterType.Query };
			return await request.Execute( regionParameter, personTypes );
		}
	}
}
