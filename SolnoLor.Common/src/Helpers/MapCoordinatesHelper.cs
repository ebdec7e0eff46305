/*
 * Computes distances between coordinates and extracts a point from a Yandex geocoder response. The
 * two distance methods take different units: DistanceInMetres converts degrees itself, while
 * DistanceBetween applies its trigonometry to its arguments as radians.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using MvvmCross.Plugins.Location;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Yandex;


namespace SolnoLor.Common.Helpers
{
	public static class MapCoordinatesHelper
	{
		public const float EquatorRadius = 6378137/100F;

		/// <summary>
		/// Uses the spherical law of cosines on degree inputs and returns the result in metres.
		/// </summary>
		public static double DistanceInMetres(double lat1, double lon1, double lat2, double lon2)
		{
			// Identical points return 0 at once, which avoids Acos receiving a value pushed just
			// above 1 by rounding.
			if ((Math.Abs(lat1 - lat2) < double.Epsilon) && (Math.Abs(lon1 - lon2) < double.Epsilon))
				return 0;

			double theta = lon1 - lon2;
			double dist = Math.Sin(Deg2Rad(lat1)) * Math.Sin(Deg2Rad(lat2)) + Math.Cos(Deg2Rad(lat1))*Math.Cos(Deg2Rad(lat2))*Math.Cos(Deg2Rad(theta));
			dist = Math.Acos(dist);

			// Acos returns NaN when rounding puts its argument outside [-1, 1], which can happen
			// for nearly identical points; that case is reported as 0.
			if (double.IsNaN(dist))
				return 0;

			dist = Rad2Deg(dist);

			// Each degree of arc is 60 nautical miles, times 1.1515 statute miles per nautical
			// mile, times 1609.344 metres per mile.
			dist = dist*60*1.1515*1609.344;

			return dist;
		}

		/// <summary>
		/// Applies Sin and Cos directly to the arguments, so they must be radians; the arc is then
		/// scaled by EquatorRadius.
		/// </summary>
		public static double DistanceBetween(double lat1, double lon1, double lat2, double lon2)
		{
			var dis = Math.Acos(Math.Sin(lat1)*Math.Sin(lat2) + Math.Cos(lat1)*Math.Cos(lat2)*Math.Cos(lon1 - lon2));
			return EquatorRadius * dis;
		}

		/// <summary>
		/// Returns an empty list on an error, a missing level or a malformed position, and
		/// otherwise exactly one coordinate, taken from the first feature member only.
		/// </summary>
		public static List<MvxCoordinates> ConvertYandexGeocodeResponse(this BaseServiceResponse<YandexGeocoderResponse> geoCodeResponse)
		{
			var result = new List<MvxCoordinates>();

			//Example :
			//<ymaps:Point>
			//	<ymaps:pos>37.625966 55.713604</ymaps:pos>   
			//</ymaps:Point>

			if (!geoCodeResponse.HasError)
				if (geoCodeResponse.Data != null && geoCodeResponse.Data.Response != null &&
					geoCodeResponse.Data.Response.GeoObjectCollection != null &&
					geoCodeResponse.Data.Response.GeoObjectCollection.FeatureMember != null &&
					geoCodeResponse.Data.Response.GeoObjectCollection.FeatureMember.Any())
				{
					var firstGeoObject = geoCodeResponse.Data.Response.GeoObjectCollection.FeatureMember.FirstOrDefault();

					if (firstGeoObject.GeoObject != null && firstGeoObject.GeoObject.Point != null && firstGeoObject.GeoObject.Point.Pos.HasValue())
					{
						// The position string is "longitude latitude", as in the example above, so
						// index 1 is parsed as latitude and index 0 as longitude.
						var coordinates = firstGeoObject.GeoObject.Point.Pos.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);

						if (coordinates.Length == 2)
						{
							double lat;

							// Invariant culture keeps '.' as the decimal separator whatever the
							// device locale.
							if (double.TryParse(coordinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lat))
							{
								double lon;

								if (double.TryParse(coordinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
								{
									result.Add(new MvxCoordinates {Longitude = lon, Latitude = lat});
								}
							}
						}
					}
				}

			return result;
		}

		private static double Deg2Rad(double deg)
		{
			return (deg*Math.PI/180.0);
		}

		private static double Rad2Deg(double rad)
		{
			return (rad/Math.PI*180.0);
		}
	}
}
