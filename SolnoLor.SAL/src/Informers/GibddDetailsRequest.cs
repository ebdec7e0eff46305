/*
 * GET for details into GibddDetailsResponse. The address is split into a base URL and a separate
 * resource path, both taken from RequestUrls.Informers.
 */
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Informers
{
	public class GibddDetailsRequest : GetRequestBase<GibddDetailsResponse>
	{
		public override string Url
		{
            get { return RequestUrls.Informers.GibddDetails; }
		}

		public override string Resource
		{
            get { return RequestUrls.Informers.GibddDetailsResource; }
		}
	}
}
