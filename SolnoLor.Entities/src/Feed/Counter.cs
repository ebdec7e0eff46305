/*
 * Holds the total and unread item counts reported for one feed type, read from JSON.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Feed
{
	public class Counter
	{
		[JsonProperty("total")]
		public int Total { get; set; }

		[JsonProperty("unread")]
		public int Unread { get; set; }

		[JsonProperty("type")]
		public FeedType Type { get; set; }
	}
}
