/*
 * Holds the name parts and formatted login name of an order's creator as plain JSON-mapped
 * strings.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Feed
{
	public class OrderCreator
	{
		[JsonProperty("firstName")]
		public string FirstName { get; set; }

		[JsonProperty("lastName")]
		public string LastName { get; set; }

		[JsonProperty("middleName")]
		public string MiddleName { get; set; }

		[JsonProperty("formattedLoginName")]
		public string FormattedLoginName { get; set; }
	}
}
