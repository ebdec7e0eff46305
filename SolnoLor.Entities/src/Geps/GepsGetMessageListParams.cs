/*
 * Query parameters for listing messages: label, sort direction and field, an optional search query
 * and a start position. Only SearchQuery is dropped from the JSON when null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Geps
{
	public class GepsGetMessageListParams
	{
		[JsonProperty("label")]
		public string Label { get; set; }

		[JsonProperty("orderDirection")]
		public string OrderDirection { get; set; }

		[JsonProperty("orderField")]
		public string OrderField { get; set; }

		[JsonProperty("searchQuery", NullValueHandling = NullValueHandling.Ignore)]
		public string SearchQuery { get; set; }

		[JsonProperty("start")]
		public int Start { get; set; }
	}
}
