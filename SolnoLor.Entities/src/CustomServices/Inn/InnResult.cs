/*
 * Wraps the INN string returned under the "inn" key.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class InnResult
	{
		[JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
		public string Inn { get; set; }
	}
}
