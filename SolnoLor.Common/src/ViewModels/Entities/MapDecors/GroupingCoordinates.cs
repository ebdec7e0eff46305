/*
 * Value key for grouping map points at one spot. Two instances are equal when latitude and
 * longitude are both exactly equal. The hash combines both fields, so the type works as a key
 * through IEquatable.
 */
using System;

namespace SolnoLor.Common.ViewModels.Entities.MapDecors
{
	public class GroupingCoordinates : IEquatable<GroupingCoordinates>
	{
		public GroupingCoordinates(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }

		public bool Equals(GroupingCoordinates obj)
		{
			if (obj != null)
			{
				return Latitude.Equals(obj.Latitude) && Longitude.Equals(obj.Longitude);
			}

			return false;
		}

		public override int GetHashCode()
		{
			int hashCode = -1416534245;
			// Multiplication wraps on overflow in the default unchecked context, and equal
			// coordinates always yield equal hashes.
			hashCode = hashCode * -1521134295 + Latitude.GetHashCode();
			hashCode = hashCode * -1521134295 + Longitude.GetHashCode();

			return hashCode;
		}
	}
}
