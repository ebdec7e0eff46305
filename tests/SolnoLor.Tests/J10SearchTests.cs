using System.Threading;
using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J10 (Client): the toolbar's search shows the server's suggestions for the typed text; a phrase
    /// opens the detailed search with its result tabs and results; with no results the feedback
    /// dialog sends the user's answer; the search settings change what is found.
    /// </summary>
    public class J10SearchTests
    {
        [Fact]
        public void SuggestionsOpenTheResultsAndFeedbackIsSent()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                Assert.Contains("#placeholderData \"" + StringResources.Search_EmptyQuery + "\"", session.Do("menu Поиск"));
                session.Do("type search_src_text passport");
                // Suggestions are fetched a second after the last keystroke.
                Thread.Sleep(2500);
                var suggestions = session.Send("screen");
                Assert.Contains("TextView #title \"Passport replacement\"", suggestions);
                Assert.Contains("TextView #title \"passport replacement\"", suggestions);

                // The keyboard's search action opens the results for the typed text.
                var submitted = session.Do("submit search_src_text");
                Assert.Contains("#ResultTitle \"Passport replacement\"", submitted);
                Assert.Contains("#ResultTitle \"Foreign passport issue\"", submitted);

                session.Do("back", "type search_src_text passport");
                Thread.Sleep(2500);
                var results = session.Do("tap passport replacement");
                Assert.Contains("TextView \"УСЛУГИ\"", results);
                Assert.Contains("#ResultTitle \"Passport replacement\"", results);
                Assert.DoesNotContain("Foreign passport issue", results);

                session.Do("type search_src_text zzzz");
                Thread.Sleep(2500);
                var none = session.Do("tap Не нашли, что искали?", "type FeedbackMessage Нет нужной услуги", "tap Отправить");
                Assert.Contains("TextView \"Спасибо за отзыв\"", none);
                Assert.DoesNotContain("Спасибо за отзыв\" gone", none);

                // The search settings: with offline services too, the results hold them.
                var online = session.Do("type search_src_text passport", "submit search_src_text");
                Assert.DoesNotContain("Passport office appointment", online);
                Assert.Contains("#onlyOnlineServices \"Только электронные услуги\" checked", session.Do("menu Настройки поиска"));
                Assert.Contains("#ResultTitle \"Passport office appointment\"", session.Do("tap onlyOnlineServices", "back"));
            }
        }
    }
}
