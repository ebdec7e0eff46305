/*
 * An id and name pair; with NullValueHandling.Ignore, null values are left out of JSON output.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Common
{
	public class Department
	{
		[JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }
		[JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }
	}
}
