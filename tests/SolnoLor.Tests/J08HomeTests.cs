using System.IO;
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

        /// <summary>The Client's home shows the store's informers and banners; a closed targeting banner stays closed in the next start.</summary>
        [Fact]
        public void ClosedTargetingBannerStaysClosed()
        {
            const string banner = "#tv_banner_msg \"Check that your phone and e-mail are up to date.\"";
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (StartSession.StartServer(out var url))
                {
                    using (var session = StartSession.SignedIn("client", url, data))
                    {
                        Assert.Contains(banner, session.Send("screen"));
                        var closed = session.Do("tap ibtn_banner_close");
                        Assert.DoesNotContain(banner, closed);
                        // The informers show the sums of the user's debts in the store.
                        Assert.Matches("#main_info \"[0-9 ]+ ₽\"", closed);
                    }
                    using (var again = new StartSession("client", data, url))
                    {
                        Assert.Equal("ok", again.Started);
                        var home = again.Do("tap ButtonFingerprintCancel", "tap digit1", "tap digit2", "tap digit3", "tap digit4");
                        Assert.StartsWith("activity RootView", home);
                        Assert.Contains("#tv_banner_title \"Payment header\"", home);
                        Assert.DoesNotContain(banner, home);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        /// <summary>The Business home's fines card leaves its loading state and shows the sum of the store's fines.</summary>
        [Fact]
        public void BusinessInformersShowTheStoresValues()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("business", url))
            {
                var home = session.Do("location 55.75 37.62");
                Assert.Contains("#InformerInfo \"2000 ₽\"", home);
            }
        }
    }
}
