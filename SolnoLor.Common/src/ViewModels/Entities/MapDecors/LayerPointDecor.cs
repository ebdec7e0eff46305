/*
 * Wraps a ServiceCenterEntry, a service-center point on the map, for display. Most text fields
 * come from the entry's StringValues dictionary and fall back to an empty string when the key or
 * dictionary is missing. OfficeName falls back to OrgName instead. The class also derives latitude
 * and longitude, a grouping key for clustering points at one spot, and a distance in meters parsed
 * from two number formats along with its formatted text. FillProvidedServices builds the list of
 * provided service titles from filter constants. Points compare equal by Oid.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Common.ViewModels.Entities.MapDecors;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Map;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SolnoLor.Common.ViewModels.Entities.MapDecors
{
	public class LayerPointDecor : BaseDecoratedEntity<ServiceCenterEntry>
	{
		private string _providedServices;

		public LayerPointDecor(ServiceCenterEntry entity) : base(entity)
		{
			if (Location != null)
			{
				// Without a location, GroupingCoordinates stays null until InitGroupingCoordinates
				// is called.
				GroupingCoordinates = new GroupingCoordinates(Latitude, Longitude);
			}
		}

		//Если вернулся null из конвертера entity>entitydecor при получении объекта с карты гоода - иницилизировать вручную
		public void InitGroupingCoordinates()
		{
			// Reads Location directly, so a location with two coordinates must be present.
			GroupingCoordinates = new GroupingCoordinates(Latitude, Longitude);
		}

		public string Oid =>
			Entity?.StringValues?.ContainsKey(ServiceCentersFields.Oid) == true
				? Entity.StringValues[ServiceCentersFields.Oid]
				: string.Empty;

		public string Type =>
			Entity?.StringValues?.ContainsKey(ServiceCentersFields.Type) == true
				? Entity.StringValues[ServiceCentersFields.Type]
				: string.Empty;

		public string OrgName =>
			Entity?.StringValues?.ContainsKey(ServiceCentersFields.OrgName) == true
				? Entity.StringValues[ServiceCentersFields.OrgName]
				: string.Empty;

		/// <summary>
		/// Falls back to OrgName, which may itself be empty.
		/// </summary>
		public string OfficeName =>
			Entity?.StringValues?.ContainsKey(ServiceCentersFields.OfficeName) == true
				? Entity.StringValues[ServiceCentersFields.OfficeName]
				: OrgName;

		public string Address => Entity?.StringValues?.ContainsKey(ServiceCentersFields.Address) == true
			? Entity.StringValues[ServiceCentersFields.Address]
			: string.Empty;

		public string Worktime =>
			Entity?.StringValues?.ContainsKey(ServiceCentersFields.Worktime) == true
				? Entity.StringValues[ServiceCentersFields.Worktime]
				: string.Empty;
		
		public string UrlCard =>
			Entity?.StringValues?.ContainsKey(ServiceCentersFields.UrlCard) == true
				? Entity.StringValues[ServiceCentersFields.UrlCard]
				: string.Empty;

		public string Comment => Entity?.StringValues?.ContainsKey(ServiceCentersFields.Comment) == true
				? Entity.StringValues[ServiceCentersFields.Comment]
				: string.Empty;

		public List<string> Contacts => Entity.Contacts;

		public double DistanceToCurrentLocation
		{
			get
			{
				if (Entity?.StringValues?.ContainsKey(ServiceCentersFields.Distance) == true)
				{
					//Один сервер присылает дистанцию в километрах с точкой в качестве разделителя, другой присылает дистанцию в метрах без десятичных точек
					if (Entity.StringValues[ServiceCentersFields.Distance].Contains("."))
					{
						// Example: "1.5" is read as 1.5 km and returns 1500 meters.
						return double.Parse(Entity.StringValues[ServiceCentersFields.Distance], NumberStyles.Float, CultureInfo.InvariantCulture) * 1000;
					}
					// Example: "850" returns 850 meters, parsed with the current culture.
					return int.Parse(Entity.StringValues[ServiceCentersFields.Distance]);
				}
				// A missing distance counts as 0 meters.
				return 0;
			}
		}

		public void FillProvidedServices(List<FilterConstant> filterConstants)
		{
			try
			{
				// With either input null, _providedServices keeps its earlier value, which is null
				// if it was never filled.
				if (filterConstants != null && Entity.FilterGroupsDictionary != null)
				{
					StringBuilder providedServices = new StringBuilder();
					foreach (var pair in Entity.FilterGroupsDictionary)
					{
						foreach (var feature in pair.Value)
						{
							// Each feature code is matched to a constant by code, and unmatched
							// codes are skipped. Titles are joined one per line with a trailing
							// line break.
							var constant = filterConstants.FirstOrDefault(x => x.Code == feature);
							if (constant != null)
							{
								providedServices.AppendLine(constant.Title);
							}
						}
					}

					_providedServices = providedServices.ToString();
				}
			}
			catch (Exception ex)
			{
				// Any failure is only traced, and ProvidedServices keeps its previous value.
				MvvmCross.Platform.Mvx.Trace(ex.Message);
			}
		}

		public string ProvidedServices => _providedServices;

		public Location Location => Entity.Location;
		public GroupingCoordinates GroupingCoordinates { get; private set; }

		/// <summary>
		/// Coordinates holds longitude at index 0 and latitude at index 1.
		/// </summary>
		public double Latitude => Entity.Location.Coordinates[1];

		public double Longitude => Entity.Location.Coordinates[0];

		public string DistanceToCurrentLocationFormatted
		{
			get
			{
				// Example: 150000 m shows as "150 км", 2500 m as "2.5 км" with one decimal in the
				// culture's format, and 850 m as "850 м". Exactly 1000 m stays in meters.
				if (DistanceToCurrentLocation > 100000)
				{
					return string.Format("{0:N0} {1}", DistanceToCurrentLocation / 1000, "км");
				}
				if (DistanceToCurrentLocation > 1000)
				{
					return string.Format("{0:N1} {1}", DistanceToCurrentLocation / 1000, "км");
				}
				return string.Format("{0:N0} {1}", DistanceToCurrentLocation, "м");
			}
		}

		public override bool Equals(object obj)
		{
			var point = obj as LayerPointDecor;
			// Only Oid is compared, so two points with empty Oid are equal.
			return point != null && point.Oid == Oid;
		}
	}
}
