using System.Threading;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J35 from the app's start: the service-centre map with the store's centres near the device's
    /// position, a marker's card and the centre's details with its contacts.
    /// </summary>
    public class J35MapTests
    {
        [Fact]
        public void J35ClientMapShowsNearbyCentresAndOpensACentreFromItsMarker()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                session.Do("location 55.75 37.61", "drawer", "tap Service centres");
                // The centres are asked for once the position and the camera have settled (timers of 1 s and 0.5 s).
                var map = session.Send("screen");
                for (var i = 0; i < 20 && !map.Contains("marker \"co-1\""); i++)
                {
                    Thread.Sleep(500);
                    map = session.Send("screen");
                }
                Assert.Contains("marker \"co-1\" 55.7579,37.6115", map);
                Assert.Contains("marker \"co-2\" 55.7503,37.5936", map);
                Assert.DoesNotContain("mfc-1", map);

                var card = session.Send("marker co-1") == "ok" ? session.Send("screen") : session.Do("marker co-1");
                Assert.Contains("#service_center_title \"Centre Tverskaya\"", card);
                Assert.Contains("\"Mon-Fri 9:00-18:00\"", card);

                var details = session.Do("tap Centre Tverskaya");
                Assert.Contains("#toolbar_title \"Centre Tverskaya\"", details);
                Assert.Contains("\"Moscow, Tverskaya st. 7\"", details);
                Assert.Contains("\"tverskaya@centres.example\"", details);

                var call = session.Do("item map_service_centre_details_contacts 0");
                Assert.Contains("intent", call);
                Assert.Contains("74950000001", call);
            }
        }
    }
}
