/*
 * Response wrapper whose items array is read into a list of FeedItem entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Feed
{
	public class GetFeedResponse : BaseResponse
	{
		[JsonProperty("items")]
		public List<FeedItem> Items { get; set; }
	}
}
