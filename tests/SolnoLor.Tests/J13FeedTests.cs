using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J13: the side menu's "My events" opens the events feed with the store's events and their unread
    /// count; "mark all as read" clears the unread badge, deleting a draft order's event removes it
    /// from the list, the filter's orders kind lists only the orders, and its payments kind lists the
    /// payments under the unpaid-debts banner.
    /// </summary>
    public class J13FeedTests
    {
        [Theory]
        [InlineData("client", "drawer")]
        [InlineData("business", "tap ivBurger")]
        public void FeedListsEventsMarksThemReadAndDeletesADraft(string app, string openMenu)
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn(app, url))
            {
                var feed = session.Do(openMenu, "tap My events");
                Assert.Contains("#item_feed_title \"Application No. 5001: in progress\"", feed);
                Assert.Contains("#item_feed_title \"Draft application\"", feed);
                Assert.Contains("TextView #badge \"7\"", feed);

                var read = session.Do("tap Прочитать все", "tap " + StringResources.Feed_MarkAllConfirm);
                Assert.Contains("TextView #badge \"0\" gone", read);
                Assert.Contains("RelativeLayout #buttonsLayout gone", read);

                var deleted = session.Do("tap Удалить", "tap " + StringResources.Delete);
                Assert.DoesNotContain("Draft application", deleted);
                Assert.Contains("Application No. 5001: in progress", deleted);

                var orders = session.Do("item feed_filter_spinner 1");
                Assert.Contains("#tv_cat \"Feed orders\"", orders);
                Assert.Contains("Application No. 5001: in progress", orders);
                Assert.DoesNotContain("Letter: traffic fine decision", orders);

                var payments = session.Do("item feed_filter_spinner 0");
                Assert.Contains("#tv_cat \"Payments\"", payments);
                Assert.Contains("#item_banner_notification_body \"" + StringResources.FeedBannerText_HasUnpaidDebts + "\"", payments);
                Assert.Contains("#item_feed_title \"Payment completed\"", payments);
            }
        }
    }
}
