/*
 * GET request to the life-situations URL, returning a list of SituationsCategory with the base
 * class's default settings.
 */
using SolnoLor.Entities.Catalog;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using System.Collections.Generic;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class GetLifeSituationsServicesRequest : GetRequestBase<List<SituationsCategory>>
	{
		public override string Url => RequestUrls.Catalog.LifeSituations;
	}
}
