/*
 * POST for layer points into ServiceCenters; only the URL from RequestUrls.Map is overridden.
 */
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Map
{
	public class GetLayerPointsRequest : PostRequestBase<ServiceCenters>
	{
		public override string Url
		{
            get { return RequestUrls.Map.Points; }
		}
	}
}
