/*
 * Queries map data: service centres near a point or inside a visible rectangle, one centre's
 * details, the region for a coordinate, map layers and their filters, and extra points from a
 * layer's own service. Each method builds RestSharp Parameter objects, hands them to a newly
 * created request object's Execute and returns the typed response. The two listing methods use the
 * same ParameterNames.Map names and the same embed expression. Both leave out the centre-type
 * parameter when All is requested. No state is shared between calls.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Helpers;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Map;

namespace SolnoLor.ContentProviders.Map
{
	public class MapContentProvider : BaseContentProvider, IMapContentProvider
	{
		/// <summary>
		/// Lists the nearest centres within a visible map rectangle. It sends the centre
		/// coordinates, the bottom-left and top-right corners, the search type nearest and a fixed
		/// count of 20, all as GetOrPost parameters.
		/// </summary>
		public async Task<BaseServiceResponse<ServiceCenterResponse>> ListByLocationSpanAsync (float cLongitude,
			float cLatitude, float bottomLeftLongitude, float bottomLeftLatitude,
			float topRightLongitude, float topRightLatitude,
			ServiceCenterType centerType, CancellationToken cancelToken = default (CancellationToken))
		{
			var parameters = new List<Parameter> ();

			var request = new ServiceCentersGetRequest ();

			var longitudeParameter = new Parameter
			{
				Name = ParameterNames.Map.Longitude,
				Value = cLongitude,
				Type = ParameterType.GetOrPost
			};

			var latitudeParameter = new Parameter
			{
				Name = ParameterNames.Map.Latitude,
				Value = cLatitude,
				Type = ParameterType.GetOrPost
			};

			var bottomLeftLonParameter = new Parameter
			{
				Name = ParameterNames.Map.BottomLeftLongitude,
				Value = bottomLeftLongitude,
				Type = ParameterType.GetOrPost
			};

			var bottomLeftLatParameter = new Parameter
			{
				Name = ParameterNames.Map.BottomLeftLatitude,
				Value = bottomLeftLatitude,
				Type = ParameterType.GetOrPost
			};

			var topRightLonParameter = new Parameter
			{
				Name = ParameterNames.Map.TopRightLongitude,
				Value = topRightLongitude,
				Type = ParameterType.GetOrPost
			};

			var topRightLatParameter = new Parameter
			{
				Name = ParameterNames.Map.TopRightLatitude,
				Value = topRightLatitude,
				Type = ParameterType.GetOrPost
			};

			var centerTypeParameter = new Parameter
			{
				Name = ParameterNames.Map.CenterType,
				Value = MapHelper.CenterTypeToString (centerType),
				Type = ParameterType.GetOrPost
			};

			var searchTypeParameter = new Parameter
			{
				Name = ParameterNames.Map.SearchType,
				Value = "nearest",
				Type = ParameterType.GetOrPost
			};

			// string.Format wraps the two names in parentheses joined by a dot, so names E and A
			// give (E.A).
			var embedParameter = new Parameter
			{
				Name = ParameterNames.Embed,
				Value = string.Format ("({0}.{1})", ParameterNames.Elements, ParameterNames.Address),
				Type = ParameterType.GetOrPost
			};

			var pointsCountParameter = new Parameter
			{
				Name = ParameterNames.Map.PointsCount,
				Value = 20,
				Type = ParameterType.GetOrPost
			};

			// Parameters are added in this order, not in the order they were built, and each
			// corner pair goes latitude before longitude.
			parameters.Add (longitudeParameter);
			parameters.Add (latitudeParameter);
			parameters.Add (bottomLeftLatParameter);
			parameters.Add (bottomLeftLonParameter);
			parameters.Add (topRightLatParameter);
			parameters.Add (topRightLonParameter);
			parameters.Add (searchTypeParameter);
			parameters.Add (pointsCountParameter);

			// All means no filter, so the centre-type parameter is left out rather than sent with
			// the string for All.
			if (centerType != ServiceCenterType.All)
			{
				parameters.Add (centerTypeParameter);
			}

			parameters.Add (embedParameter);

			// cancelToken is not passed to Execute, so the request runs to completion whether or
			// not cancellation is requested.
			var response = await request.Execute (parameters.ToArray ());

			// If cancellation was requested while the request was awaited, this throws
			// OperationCanceledException and the finished response is discarded.
			cancelToken.ThrowIfCancellationRequested ();

			return response;
		}

		/// <summary>
		/// Lists the centres nearest to a single point, with no bounds. Unlike
		/// ListByLocationSpanAsync, the count comes from pointsCount (default 20) and no
		/// search-type parameter is sent.
		/// </summary>
		public async Task<BaseServiceResponse<ServiceCenterResponse>> List (float longitude, float latitude,
			ServiceCenterType centerType, int pointsCount = 20)
		{
			var parameters = new List<Parameter> ();

			var request = new ServiceCentersGetRequest ();

			var longitudeParameter = new Parameter
			{
				Name = ParameterNames.Map.Longitude,
				Value = longitude,
				Type = ParameterType.GetOrPost
			};

			var latitudeParameter = new Parameter
			{
				Name = ParameterNames.Map.Latitude,
				Value = latitude,
				Type = ParameterType.GetOrPost
			};

			var centerTypeParameter = new Parameter
			{
				Name = ParameterNames.Map.CenterType,
                Value = MapHelper.CenterTypeToString (centerType),
				Type = ParameterType.GetOrPost
			};

			var embedParameter = new Parameter
			{
				Name = ParameterNames.Embed,
				Value = string.Format ("({0}.{1})", ParameterNames.Elements, ParameterNames.Address),
				Type = ParameterType.GetOrPost
			};

			var pointsCountParameter = new Parameter
			{
				Name = ParameterNames.Map.PointsCount,
                Value = pointsCount,
				Type = ParameterType.GetOrPost
			};

			parameters.Add (longitudeParameter);
			parameters.Add (latitudeParameter);

			if (centerType != ServiceCenterType.All)
			{
				parameters.Add (centerTypeParameter);
			}

			// Here embed and count are added after the optional centre type, whereas the span
			// method adds the count before it.
			parameters.Add (embedParameter);
			parameters.Add (pointsCountParameter);

			return await request.Execute (parameters.ToArray ());
		}

		/// <summary>
		/// The id fills a URL segment of the path. The embed asks only for the address, with no
		/// elements prefix, so name A gives (A).
		/// </summary>
		public async Task<BaseServiceResponse<ServiceCenter>> Details (long centerId)
		{
			var request = new ServiceCenterGetRequest ();

			var idParameter = new Parameter
			{
				Name = ParameterNames.Map.CenterId,
				Value = centerId,
				Type = ParameterType.UrlSegment
			};

			var embedParameter = new Parameter
			{
				Name = ParameterNames.Embed,
				Value = string.Format ("({0})", ParameterNames.Address),
				Type = ParameterType.GetOrPost
			};

			return await request.Execute (new[] { idParameter, embedParameter });
		}

		/// <summary>
		/// Sends latitude, longitude and the ipDetect flag as query-string values. The flag goes
		/// under the name neeedIpDetect exactly as written and is sent even when it is false.
		/// </summary>
		public async Task<BaseServiceResponse<RegionEntry>> GetRegionByGeoposition (double latitude, double longitude,
			bool ipDetect = false)
		{
			var request = new GetRegionByGeoRequest ();

			var ipDetectParameter = new Parameter
			{
				Name = "neeedIpDetect",
				Value = ipDetect,
				Type = ParameterType.QueryString
			};

			var latitudeParameter = new Parameter
			{
				Name = ParameterNames.Map.LatitudeFull,
				Value = latitude,
				Type = ParameterType.QueryString
			};

			var longitudeParameter = new Parameter
			{
				Name = ParameterNames.Map.LongitudeFull,
				Value = longitude,
				Type = ParameterType.QueryString
			};

			return await request.Execute (ipDetectParameter, latitudeParameter, longitudeParameter);
		}

		/// <summary>
		/// Sends no parameters; the request object alone defines what is fetched.
		/// </summary>
		public async Task<BaseServiceResponse<LayerList>> GetLayersList ()
		{
			var request = new MapLayersRequest ();
			return await request.Execute ();
		}

		public async Task<BaseServiceResponse<LayerFilter>> GetLayerFilters (string layerCode)
		{
			var request = new LayerFiltersRequest ();
			// The layer code fills the layer_id segment of the request path.
			var layerParameter = new Parameter { Name = "layer_id", Value = layerCode, Type = ParameterType.UrlSegment };
			return await request.Execute (layerParameter);
		}

		/// <summary>
		/// Asks the layer's service for count more points near the user; the points already shown
		/// (oids) are left out.
		/// </summary>
		public async Task<BaseServiceResponse<ServiceCenters>> GetPointsByServiceUrl (string serviceUrl, List<double> userCoords, int count,
			List<List<double>> bounds, List<string> oids, bool insideBounds = false)
		{
			// serviceUrl is handed to the request constructor. The whole FramePoints object is
			// then sent as one request body rather than as separate parameters, with bounds given
			// as a list of coordinate lists.
			var request = new PointsByUrlRequest (serviceUrl);
			var body = new Parameter
			{
				Value = new FramePoints { UserCoords = userCoords, Count = count, Bounds = bounds, Oids = oids, InsideBounds = insideBounds },
				Type = ParameterType.RequestBody
			};
			return await request.Execute (body);
		}
	}
}
