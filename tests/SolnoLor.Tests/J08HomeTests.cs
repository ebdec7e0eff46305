using System.IO;
using System.Linq;
using System.Threading;
using MvvmCross.Platform;
using SolnoLor.Common;
using SolnoLor.Common.Component;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Services.Business;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Informers;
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

        /// <summary>
        /// The Business home's cards leave their loading state and show the store's values: the
        /// inspections by tab, the sum of the fines and that of the court debts.
        /// </summary>
        [Fact]
        public void BusinessInformersShowTheStoresValues()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("business", url))
            {
                var home = session.Do("location 55.75 37.62");
                Assert.Contains("#InformerInfo \"Knd current: 1\\nKnd upcoming: 1\"", home);
                Assert.Contains("#InformerInfo \"2000 ₽\"", home);
                // The court-debt card: 3000 in the store (this machine's ru-RU format has three decimals, which the app's formatting leaves as a trailing 0).
                Assert.Matches(@"debts""\n\s*TextView #InformerSubTitle\n\s*TextView #InformerInfo ""3000\d* ₽""", home);
            }
        }

        /// <summary>
        /// The Client's mail-delivery popup: after three logins, with the app rated (the app's
        /// preferences), the second opening of the home screen asks the server's agreement status for
        /// the region; a subscribed user in a region that offers delivery gets the popup with its hint,
        /// whose "turn on" opens the mail settings.
        /// </summary>
        [Fact]
        public void MailPopupShowsWhenTheAgreementStatusAsksForIt()
        {
            using (StartSession.StartServer(out var url))
            {
                var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
                try
                {
                    using (var session = new StartSession("client", data, url, "--pref", "LoginCount_key=3", "--pref", "IsAppRated_key=true"))
                    {
                        Assert.Equal("ok", session.Started);
                        // The second person of the sign-in stand-in has delivery turned on.
                        var pin = Enumerable.Repeat("1234".Select(d => "tap digit" + d), 2).SelectMany(d => d);
                        var home = session.Do(new[] { "item view_pager 4", "tap choose_server_button", "tap Custom", "tap btn_save", "tap Восстановить пароль", "open " + url + "recovery/?login=petrov" }.Concat(pin).ToArray());
                        Assert.StartsWith("activity RootView", home);
                        Assert.DoesNotContain("#popupHintText", home);
                        var popup = session.Do("menu Поиск", "back");
                        Assert.Contains("#popupHintText \"Letters from the authorities in Moscow can come to your e-mail box instead of paper mail.\"", popup);
                        // Turning delivery on opens the mail settings with the user's addresses.
                        var settings = session.Do("tap btnTurnOnMail");
                        Assert.DoesNotContain("#popupHintText", settings);
                        Assert.Contains("#mailSettingsAddress_AddressText \"Moscow, Moscow, Lenina st., д. 1\"", settings);
                    }
                }
                finally
                {
                    Directory.Delete(data, true);
                }
            }
        }

        /// <summary>
        /// After three logins an unrated app asks on every second home opening whether the user likes
        /// it; "like" asks for a store rating, whose "Yes" opens the store page.
        /// </summary>
        [Theory]
        [InlineData("client", "drawer", "tap Debts")]
        [InlineData("business", "location 55.75 37.61", "item RecyclerInformers 1")]
        public void RatePromptAfterThreeLoginsLeadsToTheStore(string app, params string[] away)
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedInWithOptions(app, url, "--pref", "LoginCount_key=3"))
            {
                Assert.Contains("\"Rate button like\"", session.Do(away.Concat(new[] { "back" }).ToArray()));
                Assert.Contains("intent android.intent.action.VIEW https://redirect.appmetrica", session.Do("tap Rate button like", "tap Yes"));
            }
        }

        /// <summary>
        /// The fines card, when the short informers answer carries no fines (the service is not
        /// active for the person), says that the service is not active rather than "not found".
        /// </summary>
        [Fact]
        public void FinesLeftOutOfTheShortAnswerShowAsNotActive()
        {
            new CommonTestPlatform();
            Mvx.RegisterType<IInformersContentProvider, InformersContentProvider_Business>();
            Mvx.RegisterSingleton<IProfileComponent>(new ProfileComponent(Mvx.Resolve<ICommonObjectsService>(), new ProfileContentProvider(), null));
            var provider = new InformersDataProvider();
            var fines = new GibddInformerViewModel(provider);

            provider.DataLoadedShort(provider, new BaseServiceResponse<InformerShortResponse> { Data = new InformerShortResponse { Result = new InformerResultContainer() } });

            Assert.Equal(StringResources.Informers_GibddNotActive, fines.InfoString);
        }
    }
}
