/*
 * Describes a GET of the Yandex geocoder address, read as YandexGeocoderResponse.
 */
using SolnoLor.Entities.Yandex;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Yandex
{
    public class YandexAddressStringGeocodeRequest : Base.GetRequestBase<YandexGeocoderResponse>
    {
        public override string Url { get { return RequestUrls.Yandex.Geocode; } }
    }
}
