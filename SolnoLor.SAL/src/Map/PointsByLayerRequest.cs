/*
 * POST for the points of a layer into ServiceCenters, using the fixed PointsByLayer URL.
 */
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Map
{
	public class PointsByLayerRequest : PostRequestBase<ServiceCenters>
	{
		public override string Url
		{
            get { return RequestUrls.Map.PointsByLayer; }
		}
	}
}
