/*
 * Mail address read from JSON and turned into a profile Address. ToProfileAddress copies the
 * matching parts one to one and builds two strings: AddressStr prefers AsString and otherwise
 * joins twelve parts through ConcatAdrString, while the Address's AsString always takes
 * AddressStringFull. City, District, Locality, Ownership, Porch and KladrId have no field of their
 * own on the Address, and all but KladrId reach it only inside those strings.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using System.Text;

namespace SolnoLor.Entities.Geps
{
	public class GosMailAddress
	{
		[JsonProperty("weltelinId", NullValueHandling = NullValueHandling.Ignore)]
		public string WeltelinId { get; set; }

		[JsonProperty("asString", NullValueHandling = NullValueHandling.Ignore)]
		public string AsString { get; set; }

		[JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
		public string Region { get; set; }

		[JsonProperty("district", NullValueHandling = NullValueHandling.Ignore)]
		public string District { get; set; }

		[JsonProperty("city", NullValueHandling = NullValueHandling.Ignore)]
		public string City { get; set; }

		[JsonProperty("locality", NullValueHandling = NullValueHandling.Ignore)]
		public string Locality { get; set; }

		[JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
		public string House { get; set; }

		[JsonProperty("street", NullValueHandling = NullValueHandling.Ignore)]
		public string Street { get; set; }

		[JsonProperty("housing", NullValueHandling = NullValueHandling.Ignore)]
		public string Housing { get; set; }

		[JsonProperty("building", NullValueHandling = NullValueHandling.Ignore)]
		public string Building { get; set; }

		[JsonProperty("ownership", NullValueHandling = NullValueHandling.Ignore)]
		public string Ownership { get; set; }

		[JsonProperty("apartment", NullValueHandling = NullValueHandling.Ignore)]
		public string Apartment { get; set; }

		[JsonProperty("porch", NullValueHandling = NullValueHandling.Ignore)]
		public string Porch { get; set; }

		[JsonProperty("postalCode", NullValueHandling = NullValueHandling.Ignore)]
		public string PostalCode { get; set; }

		[JsonProperty("kladrId", NullValueHandling = NullValueHandling.Ignore)]
		public string KladrId { get; set; }

		[JsonProperty("tempGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string TempGuid { get; set; }

		public Address ToProfileAddress()
		{
			var address = new Address()
			{
				AddressStr = !string.IsNullOrWhiteSpace(AsString) ? AsString : 
				ConcatAdrString(PostalCode, Region, City, Locality, Ownership, District, Street, House, Housing, Building, 
				Porch, Apartment),
				WeltelinCode = WeltelinId,
				Region = Region,
				House = House,
				Frame = Housing,
				Street = Street,
				Building = Building,
				Flat = Apartment,
				ZipCode = PostalCode,
				TempGuid = TempGuid,
				AsString = AddressStringFull
			};
			return address;
		}

		private string ConcatAdrString(params string[] toponims)
		{
			// Never true for the call above, which always passes twelve values.
			if (toponims == null || toponims.Length == 0) return string.Empty;
			// The first value seeds the builder without a whitespace check, and each later value
			// is added with a ", " prefix only if it is not null or whitespace, so "P", null, "C"
			// gives "P, C".
			var sb = new StringBuilder(toponims[0]);
			for (var i = 1; i < toponims.Length; i++)
			{
				if (!string.IsNullOrWhiteSpace(toponims[i]))
				{
					sb.Append(", " + toponims[i]);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The order here differs from ConcatAdrString: District comes before City, Ownership and
		/// Porch are left out, and only House gets the extra "д." argument; JsonIgnore keeps it out
		/// of JSON.
		/// </summary>
		[JsonIgnore]
		public string AddressStringFull
		{
			get {
				var addressBuilder = new StringBuilder();
				addressBuilder.SafeAppend(PostalCode)
				.SafeAppend(Region)
				.SafeAppend(District)
				.SafeAppend(City)
				.SafeAppend(Locality)
				.SafeAppend(Street)
				.SafeAppend(House, "д.")
				.SafeAppend(Building)
				.SafeAppend(Housing)
				.SafeAppend(Apartment);
				return addressBuilder.ToString();
			}
		}
	}
}
