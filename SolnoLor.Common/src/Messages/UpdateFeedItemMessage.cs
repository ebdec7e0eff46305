/*
 * Messenger message naming one feed item by its string id; FeedDetailsNavigationObject publishes
 * it after loading order details.
 */
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Common.Messages
{
	public class UpdateFeedItemMessage : MvxMessage
	{
		public UpdateFeedItemMessage(object sender, string feedItemId) : base(sender)
		{
			FeedItemId = feedItemId;
		}

		public string FeedItemId { get; set; }
	}
}
