/*
 * An address with coordinates; missing "lat" or "lng" keys leave 0 in the double properties.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Common
{
	public class Place
	{
		[JsonProperty("address")]
		public string Address { get; set; }
		[JsonProperty("lat")]
		public double Latitude { get; set; }
		[JsonProperty("lng")]
		public double Longitude { get; set; }
	}
}
