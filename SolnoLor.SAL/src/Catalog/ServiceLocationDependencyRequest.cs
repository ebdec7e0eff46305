/*
 * Untyped GET request for service location dependency, built from its own URL and resource. As an
 * untyped RequestBase, it declares no response type here.
 */
using System.Net.Http;
using SolnoLor.Entities.Catalog;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Catalog
{
	public class ServiceLocationDependencyRequest : RequestBase
	{
		public override string Url => RequestUrls.Catalog.ServiceLocationDependendency;

		public override HttpMethod Method => HttpMethod.Get;

		public override string Resource => RequestUrls.Catalog.ServiceLocationDependendencyResource;
	}
}
