/*
 * POST for service centers to any URL the caller passes in, which is stored as given.
 */
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Map
{
	public class PointsByUrlRequest : PostRequestBase<ServiceCenters>
	{
		private readonly string _url;
		public PointsByUrlRequest(string url)
		{
			_url = url;
		}
		public override string Url
		{
			get { return _url; }
		}
	}
}
