/*
 * Declares map queries returning wrapped results: service centers near a point or within a box,
 * one center's details, the region at a position, map layers with their filters, and points
 * fetched through a service URL.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Map;
using System.Threading;

namespace SolnoLor.ContentProviders.Face
{
    public interface IMapContentProvider
    {
        Task<BaseServiceResponse<ServiceCenterResponse>> List(float longitude, float latitude, ServiceCenterType centerType, int pointsCount = 20);

        /// <summary>
        /// The only member of this interface accepting a CancellationToken.
        /// </summary>
        Task<BaseServiceResponse<ServiceCenterResponse>> ListByLocationSpanAsync(float cLongitude, float cLatitude, float bottomLeftLongitude, float bottomLeftLatitude, float topRightLongitude, float topRightLatitude, ServiceCenterType centerType, System.Threading.CancellationToken cancelToken);

        Task<BaseServiceResponse<ServiceCenter>> Details(long centerId);

        /// <summary>
        /// Takes latitude before longitude, the reverse of List and ListByLocationSpanAsync, so
        /// callers must mind the argument order.
        /// </summary>
        Task<BaseServiceResponse<RegionEntry>> GetRegionByGeoposition(double latitude, double longitude, bool ipDetect = false);

        Task<BaseServiceResponse<LayerList>> GetLayersList();

        Task<BaseServiceResponse<LayerFilter>> GetLayerFilters(string layerCode);

        Task<BaseServiceResponse<ServiceCenters>> GetPointsByServiceUrl(string serviceUrl, List<double> userCoords, int count, List<List<double>> bounds, List<string> oids, bool insideBounds = false);
    }
}
