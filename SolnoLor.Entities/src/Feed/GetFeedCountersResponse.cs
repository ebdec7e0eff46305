/*
 * Response with overall totals plus per-type Counter entries.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Feed
{
	public class GetFeedCountersResponse : BaseResponse
	{
		[JsonProperty("total")]
		public int Total { get; set; }

		[JsonProperty("unread")]
		public int Unread { get; set; }

		[JsonProperty("counter")]
		public List<Counter> Counter { get; set; }

		/// <summary>
		/// Sums Unread over the counters whose Type is in unreadFeedTypes. With Order at 2 and
		/// ThirdPartyOrder at 3, passing [Order] gives 2. A null Counter gives 0.
		/// </summary>
		public int NeededUnreadTotal(FeedType[] unreadFeedTypes)
		{
			if(Counter != null)
			{
				return Counter.Where(x => unreadFeedTypes.Contains(x.Type)).Sum(x => x.Unread);
			}

			return 0;
		}
	}
}
