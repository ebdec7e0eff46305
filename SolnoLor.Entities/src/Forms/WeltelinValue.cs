/*
 * Structured address whose part fields feed two derived strings and an equality check.
 * AddressWithoutZip joins the non-empty parts from Region down to Apartment, FullAddress puts
 * ZipCode in front of that, and Equals compares sixteen values, leaving out the three Disabled
 * flags. Clone gives a memberwise copy.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;
using System.Text;


namespace SolnoLor.Entities.Forms
{
	/// <summary>
	/// Structured address value used by WELTELIN fields. Only the FullAddress and AddressWithoutZip
	/// strings are derived.
	/// </summary>
	public class WeltelinValue
	{
		public int UserLevel { get; set; }

		public string Code { get; set; }

		public string KladrCode { get; set; }

		public string Region { get; set; }

		public string Area { get; set; }

		public string City { get; set; }

		public string CityArea { get; set; }

		public string Place { get; set; }

		public string Street { get; set; }

		public string AdditionalArea { get; set; }

		public string AdditionalStreet { get; set; }

		public string House { get; set; }

		public string Building1 { get; set; }

		public string Building2 { get; set; }

		public string Apartment { get; set; }

		public string ZipCode { get; set; }

		public string FullAddress
		{
			get { 
				// With an empty ZipCode the result equals AddressWithoutZip; with ZipCode "123"
				// and AddressWithoutZip "R, " it is "123, R, ".
				var result = new StringBuilder();
				// IsNullOrEmpty lets a whitespace-only zip code through.
				if (!string.IsNullOrEmpty(ZipCode))
				{
					result.Append(ZipCode);
					result.Append(", ");
				}
				result.Append(AddressWithoutZip);
				return result.ToString();
			}
		}

		public string AddressWithoutZip
		{
			get
			{
				// Each non-empty part is appended with a trailing ", ", and house, the two
				// building parts and apartment get their own prefixes, so Region "R", City "C" and
				// House "5" give "R, C, д. 5, "; with every part empty the result is an empty
				// string.
				var result = new StringBuilder();
				if (!string.IsNullOrEmpty(Region))
				{
					result.Append(Region);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(Area))
				{
					result.Append(Area);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(City))
				{
					result.Append(City);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(CityArea))
				{
					result.Append(CityArea);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(Place))
				{
					result.Append(Place);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(Street))
				{
					result.Append(Street);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(AdditionalArea))
				{
					result.Append(AdditionalArea);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(AdditionalStreet))
				{
					result.Append(AdditionalStreet);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(House))
				{
					result.Append("д. ");
					result.Append(House);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(Building1))
				{
					result.Append("корп. ");
					result.Append(Building1);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(Building2))
				{
					result.Append("стр. ");
					result.Append(Building2);
					result.Append(", ");
				}
				if (!string.IsNullOrEmpty(Apartment))
				{
					result.Append("кв. ");
					result.Append(Apartment);
					result.Append(", ");
				}
				return result.ToString();
			}
		}

		/// <summary>
		/// The three Disabled flags take no part in Equals or in the derived strings.
		/// </summary>
		public bool CityDisabled { get; set; }

		public bool ApartmentDisabled { get; set; }

		public bool HouseDisabled { get; set; }

		public override bool Equals(object obj)
		{
			var that = obj as WeltelinValue;
			if (that != null)
			{
				if (UserLevel != that.UserLevel) return false;
				// String comparisons are ordinal by value, so null and an empty string count as
				// different.
				if (Code != that.Code) return false;
				if (KladrCode != that.KladrCode) return false;
				if (Region != that.Region) return false;
				if (Area != that.Area) return false;
				if (City != that.City) return false;
				if (CityArea != that.CityArea) return false;
				if (Place != that.Place) return false;
				if (Street != that.Street) return false;
				if (AdditionalArea != that.AdditionalArea) return false;
				if (AdditionalStreet != that.AdditionalStreet) return false;
				if (House != that.House) return false;
				if (Building1 != that.Building1) return false;
				if (Building2 != that.Building2) return false;
				if (Apartment != that.Apartment) return false;
				if (ZipCode != that.ZipCode) return false;
				return true;
			}
			// For a non-WeltelinValue argument this falls back to reference equality, which is false.
			return base.Equals(obj);
		}

		public WeltelinValue Clone()
		{
			// A shallow copy is enough here because every field is a string, int or bool.
			return MemberwiseClone() as WeltelinValue;
		}
	}
}
