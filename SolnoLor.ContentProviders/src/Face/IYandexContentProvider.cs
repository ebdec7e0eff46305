/*
 * Contract for geocoding one address string, with the YandexGeocoderResponse wrapped in
 * BaseServiceResponse.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Yandex;

namespace SolnoLor.ContentProviders.Face
{
    public interface IYandexContentProvider
    {
        Task<BaseServiceResponse<YandexGeocoderResponse>> GeocodeAddressString(string addressString);
    }
}
