using System.Threading;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J08: the home screen's region opens the region screen; a region found by the typed text is
    /// saved and shows on the home screen; region detection takes the region of the device's position.
    /// </summary>
    public class J08HomeTests
    {
        [Theory]
        [InlineData("client", "region_title")]
        [InlineData("business", "dashboard_services_region_title")]
        public void ChosenAndDetectedRegionsShowOnTheHomeScreen(string app, string region)
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn(app, url))
            {
                session.Do("tap " + region, "tap Выбрать регион", "type search_src_text Saint");
                // Regions are fetched a second after the last keystroke.
                Thread.Sleep(2500);
                var home = session.Do("item " + (app == "client" ? "suggestions_recycler" : "street_search_suggestions_recycler") + " 0", "back");
                Assert.Contains("#" + region + " \"Region: Saint Petersburg (Russia)\"", home);

                var detected = session.Do("location 55.75 37.62", "tap " + region, "tap Определить автоматически");
                Assert.Contains("\"Russia/Moscow\"", detected);
            }
        }
    }
}
