/*
 * Geocodes a free-text address by sending it, together with a JSON format flag, to a geocoder
 * request, and returns that response as it comes.
 */
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Yandex;
using SolnoLor.SAL.Requests.Yandex;

namespace SolnoLor.ContentProviders.Yandex
{
	public class YandexContentProvider : BaseContentProvider, IYandexContentProvider
	{
		public async Task<BaseServiceResponse<YandexGeocoderResponse>> GeocodeAddressString (string addressString)
		{
			var request = new YandexAddressStringGeocodeRequest ();

			// Despite the variable name, this is a plain query-string parameter, format=json, and
			// it is sent first. The address follows as geocode, so "Main St 5" goes out as
			// geocode=Main St 5.
			var jsonParameter = new Parameter
			{
				Name = @"format",
				Type = ParameterType.QueryString,
				Value = @"json"
			};

			var parameter = new Parameter
			{
				Name = @"geocode",
				Type = ParameterType.QueryString,
				Value = addressString
			};

			var yandexGeoresponse = await request.Execute (jsonParameter, parameter);

			return yandexGeoresponse;
		}
	}
}
