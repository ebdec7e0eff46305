/*
 * Extends a feed item with its Detail payload; Data and Title are declared again here, with Title
 * bound to mobileTitle.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.Feed
{
	public class FeedItemDetails : FeedItem
	{
		[JsonProperty("data")]
		public Data Data { get; set; }

		[JsonProperty("mobileTitle")]
		public string Title { get; set; }

        [JsonProperty("detail")]
        public Detail Detail { get; set; }
	}
}
