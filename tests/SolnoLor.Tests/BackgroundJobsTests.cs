/*
 * Drives the client and business apps through StartSession against a local test server and checks
 * their text screen dumps after each device event: push messages and taps on their notifications,
 * a start from a notification, a file download from the support chat, a sign-in shared through a
 * peer app's folder, and network loss and return. Each test starts the server first, so the
 * session can be given its url. Tests that keep state on disk or read files back make a temporary
 * data folder and delete it in a finally block.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The background jobs as the device delivers them: a push message and the tap on its
    /// notification, the sign-in shared with the other app, the network going away and coming back,
    /// a file that a web view offers for download.
    /// </summary>
    public class BackgroundJobsTests
    {
        [Fact]
        public void ClientPushMessageShowsANotificationThatOpensItsScreen()
        {
            using (var server = StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                // A push command answers "ok" once accepted. pguParams carries the message type
                // before the bar and its parameters after it, and payload becomes the notification
                // text, which the next assertion reads back under id 11.
                Assert.Equal("ok", session.Send("push pguParams=PUSH_NAVIGATION|screen=OnlineServicesCatalog payload=New services"));
                Assert.Contains("notification 11 \"Госуслуги\" \"New services\"", session.Send("screen"));

                // Tapping the notification both opens the screen named by screen= and removes the
                // notification from the tray, which the last assertion checks.
                session.Send("tap notification 11");
                var catalog = session.Send("screen");
                Assert.Contains("#services_recyclerview", catalog);
                Assert.Contains("\"Passport replacement\"", catalog);
                Assert.DoesNotContain("notification 11", catalog);
            }
        }

        [Fact]
        public void ClientOrderDetailsPushOpensTheOrderItNames()
        {
            using (var server = StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                // The number after ORDER_DETAILS picks the order: the screen opened by the tap
                // shows that order's status and its receipt file, and this type posts under id 7.
                Assert.Equal("ok", session.Send("push pguParams=ORDER_DETAILS|5001 payload=Order changed"));
                Assert.Contains("notification 7 \"Госуслуги\" \"Order changed\"", session.Send("screen"));

                session.Send("tap notification 7");
                var order = session.Send("screen");
                Assert.Contains("\"In progress\"", order);
                Assert.Contains("\"receipt.pdf\"", order);
            }
        }

        [Fact]
        public void BusinessPushMessageShowsANotificationThatOpensTheFeed()
        {
            using (var server = StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("business", url))
            {
                // ORDER_STATUS has no notification id of its own in the Business service: it posts as 0.
                Assert.Equal("ok", session.Send("push pguParams=ORDER_STATUS|1 payload=Order status changed"));
                Assert.Contains("notification 0 \"Госуслуги\" \"Order status changed\"", session.Send("screen"));

                session.Send("tap notification 0");
                var feed = session.Send("screen");
                Assert.Contains("Toolbar #feed_toolbar", feed);
                Assert.DoesNotContain("notification 0", feed);
            }
        }

        [Fact]
        public void ClientStartedFromANotificationOpensItsScreenAfterThePin()
        {
            // The same folder goes to both sessions, so the second start finds the PIN and the
            // untapped notification left by the first.
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (var server = StartSession.StartServer(out var url))
                {
                    using (var first = StartSession.SignedIn("client", url, data))
                    {
                        // Five message types are posted. Ids 7 and 1 are the ones the other tests
                        // see for ORDER_DETAILS and FEEDBACK, while 11, the PUSH_NAVIGATION one,
                        // is left in the tray for the next start.
                        foreach (var push in new[] { "ORDER_DETAILS|5001 payload=A", "FEEDBACK|701 payload=B", "GIBDD_DETAILS|0 payload=C",
                            "PUSH_NAVIGATION|screen=OnlineServicesCatalog payload=New services", "ORDER_STATUS|1 payload=E" })
                        {
                            Assert.Equal("ok", first.Send("push pguParams=" + push));
                        }
                        // Some of the earlier messages are opened from the tray before the app is left.
                        first.Do("tap notification 7", "tap notification 1", "tap notification 10");
                    }

                    // The extra arguments launch the client as if from notification 11. The PIN
                    // screen comes first without that notification listed, and its target screen
                    // opens only after the PIN is accepted.
                    using (var next = new StartSession("client", data, url, "--notification", "11"))
                    {
                        Assert.Equal("ok", next.Started);
                        var pin = next.Send("screen");
                        Assert.Contains("#pin_text1", pin);
                        Assert.DoesNotContain("notification 11", pin);

                        // The fingerprint prompt over the PIN pad is cancelled; the digits take the PIN.
                        var catalog = next.Do("tap ButtonFingerprintCancel", "tap digit1", "tap digit2", "tap digit3", "tap digit4");
                        Assert.Contains("TextView #toolbar_title \"Service catalog\"", catalog);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void ClientSupportChatFileDownloadsIntoTheDataFolder()
        {
            // An own data folder is needed here because the download is read back from its
            // external/Download subfolder.
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (var server = StartSession.StartServer(out var url))
                using (var session = StartSession.SignedIn("client", url, data))
                {
                    // A support reply without a ticket opens the support chat, whose page offers the chat's files.
                    session.Send("push pguParams=FEEDBACK|0 payload=Support replied");
                    session.Send("tap notification 1");
                    Assert.Contains("text \"Support chat application-blank.txt service-rules.txt\"", session.Send("screen"));

                    // Opening the path the chat page offers makes the app save the file and then
                    // show the downloads view intent; the saved text is compared in full.
                    session.Send("open /files/application-blank.txt");
                    Assert.Contains("intent android.intent.action.VIEW_DOWNLOADS", session.Send("screen"));
                    Assert.Equal("Application blank: applicant, passport series and number, date, signature.",
                        File.ReadAllText(Path.Combine(data, "external", "Download", "application-blank.txt")));
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void PushMessageWithoutAStoredPinShowsNoNotification()
        {
            // A fresh folder and the plain constructor, not SignedIn, leave no PIN stored, and
            // that is the case under test.
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (var server = StartSession.StartServer(out var url))
                using (var session = new StartSession("client", data, url))
                {
                    Assert.Equal("ok", session.Send("push pguParams=ORDER_STATUS|1 payload=Order status changed"));
                    // The first start pages through the tutorial slides to the login buttons.
                    var login = session.Do("item view_pager 4");
                    Assert.Contains("#login_button", login);
                    Assert.DoesNotContain("notification", login);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void ClientBesideASignedInBusinessAppSharesItsSignIn()
        {
            // Separate folders keep the two apps' state apart. The business app is signed in and
            // closed first, so only what it stored on disk can reach the client.
            var business = Directory.CreateTempSubdirectory("solnolor-business-").FullName;
            var client = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (var server = StartSession.StartServer(out var url))
                {
                    StartSession.SignedIn("business", url, business).Dispose();
                    // --peer names the other app and its folder. The client's own folder is empty,
                    // yet it opens a PIN screen in its unauthorised host activity rather than the
                    // tutorial.
                    using (var session = new StartSession("client", client, url, "--peer", "business", business))
                    {
                        Assert.Equal("ok", session.Started);
                        var pin = session.Send("screen");
                        Assert.StartsWith("activity UnauthorizedHostActivity", pin);
                        Assert.Contains("#pin_text1", pin);

                        // The PIN typed was set through the business app, and the drawer
                        // afterwards shows the signed-in user's name, so the sign-in itself was
                        // carried over.
                        var root = session.Do("tap digit1", "tap digit2", "tap digit3", "tap digit4", "drawer");
                        Assert.StartsWith("activity RootView", root);
                        Assert.Contains("TextView #fio \"Ivanov Ivan Ivanovich\"", root);
                    }
                }
            }
            finally
            {
                Directory.Delete(business, true);
                Directory.Delete(client, true);
            }
        }

        [Fact]
        public void ClientWithoutNetworkShowsTheNoConnectionMessageUntilItComesBack()
        {
            using (var server = StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                // The catalog is opened after the network is turned off, so its load fails and the
                // no-connection texts are shown.
                var offline = session.Do("network off", "drawer", "tap Service catalog");
                Assert.Contains("TextView #errorTitle \"Нет соединения.\"", offline);
                Assert.Contains("TextView #errorMessage \"Проверьте подключение к интернету и попробуйте ещё раз\"", offline);

                // The test turns the network on and then taps retry. After that the error layout
                // reports gone and the catalog items are listed.
                session.Send("network on");
                session.Send("tap errorRepeatButton");
                var online = session.Send("screen");
                Assert.Contains("LinearLayout #errorLayout gone", online);
                Assert.Contains("\"Passport replacement\"", online);
            }
        }

        [Fact]
        public void BusinessRouteWithoutNetworkShowsTheErrorViewUntilItComesBack()
        {
            using (var server = StartSession.StartServer(out var url))
            using (var session = StartSession.Fresh("business", url, "--internet", url))
            {
                // These steps page past the tutorial, choose the Custom environment and open the
                // map with a location fix. The session waits for the centre's marker before a
                // route is asked for.
                session.Do("item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave",
                    "tap map_button", "location 55.757 37.611");
                session.WaitFor("marker \"Centre Tverskaya\"");
                // The service centre is chosen while online and the network is dropped just before
                // the route order, so the error view comes from that request.
                var offline = session.Do("item services_list 0", "network off", "tap toOrderServiceCenterButton");
                Assert.StartsWith("activity ErrorView", offline);
                Assert.Contains("#message \"Отсутствует подключение к Интернет. Проверьте подключение и попробуйте еще раз.\"", offline);
                Assert.Contains("#errorTitle \"Отсутствует Интернет подключение\"", offline);
                // The pattern matches a view whose text ends in that word and is marked gone, so
                // this checks that the error title is visible.
                Assert.DoesNotContain("подключение\" gone", offline);

                // Unlike the client test, no retry tap is sent: turning the network on is enough
                // to move to the routes view, whose polyline runs from the reported location to
                // the centre.
                var online = session.Do("network on");
                Assert.StartsWith("activity RoutesView", online);
                Assert.Contains("polyline 2 points 55.757,37.611 … 55.7579,37.6115", online);
            }
        }
    }
}
