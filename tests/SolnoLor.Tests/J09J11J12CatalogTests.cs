using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The catalog jobs of the Client app through the app as it starts, against stubs/Server: the
    /// service catalog down to a service's card (J09), applying through the web form (J11) and
    /// finding one's INN (J12).
    /// </summary>
    public class J09J11J12CatalogTests
    {
        /// <summary>
        /// J09: home "Каталог услуг" → all services → a department → its contacts, whose phone calls
        /// and whose office's address shows on the map;
        /// back on the tabs, a category → its service → the service card and its description.
        /// </summary>
        [Fact]
        public void CatalogLeadsToDepartmentContactsAndTheServiceCard()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedInOnline("client", url))
            {
                Assert.Contains("#title \"Passport replacement\"", app.Do("tap goCatalog"));
                // The catalog's search menu may answer with its own faults; the screens tell what shows.
                app.Send("tap Все услуги");
                var tabs = app.Send("screen");
                Assert.Contains("#textView1 \"Passports and registration\"", tabs);

                app.Send("tap CATALOG DEPARTMENTS DEPARTMENTS");
                app.Send("item DepartmentsRecyclerView 0");
                app.Send("item recyclerView 1");
                app.Send("tap FacilityItemCallCenterPhoneContainer");
                Assert.Contains("intent android.intent.action.DIAL tel:+74950000101", app.Send("screen"));

                // An office's address opens the map with the place the geocoder found for it.
                var map = app.Do("tap Migration office No. 12", "tap FacilityItemOfficeAdressContainer");
                Assert.Contains("MapView markers=1", map);
                Assert.Contains("marker \"\" 55.7521,37.5985", map);

                app.Send("back");
                app.Send("back");
                app.Send("back");
                app.Send("tap CATEGORIES");
                app.Send("item CategoriesRecyclerView 0");
                var category = app.Send("screen");
                Assert.Contains("#CatalogCategorySubcategoryTitle \"Passport\"", category);

                app.Send("item categories_recycler_view 1");
                var card = app.Send("screen");
                Assert.Contains("TextView \"Replace the passport at 20 and 45\"", card);
                Assert.Contains("TextView \"Ministry of Internal Affairs\"", card);

                app.Send("tap Описание");
                var description = app.Send("screen");
                Assert.Contains("RelativeLayout #title_time_limits_layout", description);
                Assert.Contains("RelativeLayout #title_payments_layout gone", description);
                Assert.Contains("RelativeLayout #title_results_layout", description);
                Assert.DoesNotContain("#title_results_layout gone", description);
            }
        }

        /// <summary>
        /// J11: a one-service passport of the catalog opens the web form screen on the service's card;
        /// the card's button opens the form with the applicant's data, the new application's number and
        /// its state fee, whose bill the fee button opens; sent, the application's details show, and it
        /// is in the person's feed (seen on the home screen of the next start).
        /// </summary>
        [Fact]
        public void WebFormApplicationShowsInTheFeed()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (StartSession.StartServer(out var url))
                {
                    string order;
                    using (var app = StartSession.SignedIn("client", url, data))
                    {
                        var card = app.Do("tap goCatalog", "item services_recyclerview 1");
                        Assert.Contains("url=\"" + url + "mobile/card/10000000001/1\"", card);
                        Assert.Contains("Срок: 10 days.", card);

                        var form = app.Do("js Android.notify {\"eventType\":\"submitForm\",\"eventParams\":[{\"key\":\"formMnemonic\",\"value\":\"10000000001_1\"},{\"key\":\"targetId\",\"value\":\"10000000010\"}]}");
                        Assert.Contains("Заявитель: Ivanov Ivan Ivanovich, паспорт 0000 000001.", form);
                        order = Regex.Match(form, @"Заявление № (\d+)\.").Groups[1].Value;
                        Assert.NotEmpty(order);

                        // The form's fee button opens the bill of the state fee charged with the application.
                        var fee = Regex.Match(form, @"Госпошлина 300 ₽, начисление (\d+)\.").Groups[1].Value;
                        var bill = app.Do("js Android.notify {\"eventType\":\"payment\",\"eventParams\":[{\"key\":\"uin\",\"value\":\"" + fee + "\"}]}");
                        Assert.Contains("TextView \"State fee: Replace the passport at 20 and 45\"", bill);

                        app.Send("back");
                        app.Send("js Android.notify {\"eventType\":\"submitForm\",\"eventParams\":[{\"key\":\"orderId\",\"value\":\"" + order + "\"}]}");
                        var details = app.Send("screen");
                        Assert.DoesNotContain("WebView #web_view", details);
                        Assert.Contains("TextView #department_text \"The application was sent to the office.\"", details);
                    }

                    using (var next = new StartSession("client", data, url))
                    {
                        Assert.Equal("ok", next.Started);
                        var home = next.Do(new[] { "tap ButtonFingerprintCancel" }.Concat(Pin()).ToArray());
                        Assert.Contains("#item_feed_title \"Application No. " + order + ": sent\"", home);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        /// <summary>
        /// J12: the catalog's INN service fills the request from the profile; an emptied passport
        /// field shows the app's message; the server's register answers with the person's INN, which
        /// is saved in the profile.
        /// </summary>
        [Fact]
        public void InnServiceFindsTheNumberForThePassport()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                var request = app.Do("tap goCatalog", "item services_recyclerview 3");
                Assert.Contains("EditText #series_and_num \"0000 000001\"", request);

                var empty = app.Do("type series_and_num ", "tap Узнать ИНН");
                Assert.Contains("TextView \"Серия и номер паспорта: поле обязательно для заполнения\"", empty);

                var found = app.Do("tap Close", "type series_and_num 0000 000001", "tap Узнать ИНН");
                Assert.Contains("TextView #inn \"771234567890\"", found);

                // The number found is saved in the profile, which shows it.
                var profile = app.Do("drawer", "item navigationRv 0");
                Assert.Contains("#toolbar_title \"Profile\"", profile);
                Assert.Contains("TextView \"771234567890\"", profile);
            }
        }

        /// <summary>
        /// J12 in the Business app: a person without INN (signed in through the recovery page) opens
        /// the profile's INN block, the INN editor and its request; an unknown passport gets the app's
        /// message, the register's INN for the right one fills the editor and, saved, shows on the profile.
        /// </summary>
        [Fact]
        public void BusinessInnBlockFindsTheNumberForThePassport()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.Fresh("business", url))
            {
                var pin = "1234".Select(digit => "tap digit_" + digit);
                var steps = new[] { "item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave", "tap Восстановить пароль", "open " + url + "recovery/?login=petrova" };
                app.Do(steps.Concat(pin).Concat(pin).Append("tap fragment_fingerprint_no").ToArray());
                var unknown = app.Do("tap ivBurger", "item recyclerView 0", "tap profile_information_banner_template", "tap Узнать ИНН",
                    "type birthPlaceValue 4510 000000", "tap issueDateValue", "tap OK", "tap Узнать ИНН");
                Assert.Contains("passport 4510 000000 Inn not found", unknown);
                Assert.Contains("#birthDateValue \"02.11.1991\"", unknown);
                Assert.Contains("#issueDateValue \"01.01.2000\"", unknown);

                Assert.Contains("#inn_edit \"772345678901\"", app.Do("tap Ok", "type birthPlaceValue 4510 123456", "tap Узнать ИНН"));
                Assert.Contains("TextView \"772345678901\"", app.Do("tap saveMenuItem"));
            }
        }

        /// <summary>
        /// J09 in the Business app: the home "Каталог услуг" opens the catalog tabs; a service for
        /// persons only opens the app's "not available" screen; a life situation opens its page; an
        /// organisation's service shows its description, contacts and additional pages; its department's
        /// contacts show an office on the map, and again after it.
        /// </summary>
        [Fact]
        public void BusinessCatalogShowsServicesAndSituations()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedInOnline("business", url))
            {
                // The catalog lists the services of the region found from the device's location.
                var catalog = app.Do("location 55.75 37.61", "tap goCatalog");
                Assert.Contains("#title \"Tax return of an organisation\"", catalog);

                var personOnly = app.Do("item ServicesRecyclerView 1");
                Assert.Contains("TextView \"" + SolnoLor.Common.Business.StringResources_Business.WebFormServiceVM_ServiceAvalibleForPerson + "\"", personOnly);

                var situations = app.Do("back", "tap Situations");
                Assert.Contains("#life_situation_item_title \"Birth of a child\"", situations);
                var page = app.Do("item SituationsRecyclerView 1");
                Assert.Contains("url=\"" + url + "mobile/situation/birth\"", page);
                Assert.Contains("Register the birth, get the certificate and the benefits.", page);

                // A service of the department: its description, contacts and additional pages.
                var description = app.Do("back", "tap Services", "item ServicesRecyclerView 7", "tap Traffic police", "item recyclerView 1",
                    "tap Описание", "tap how_to_get_service_switcher");
                Assert.Contains("TextView \"Подайте заявление на портале или в приложении.\"", description);
                Assert.Contains("#tvHeader \"Traffic police\"", app.Do("back", "tap Контакты"));
                Assert.Contains("TextView \"Порядок обжалования\"", app.Do("back", "tap Дополнительная информация"));

                // A service's department → its contacts: an office's address opens the map with the
                // place the geocoder found for it.
                var map = app.Do("back", "back", "item recyclerView 5",
                    "tap Registration office No. 1", "tap FacilityItemOfficeAdressContainer");
                Assert.Contains("MapView markers=1", map);
                Assert.Contains("marker \"\" 55.7637,37.6066", map);
                Assert.Contains("#faq_header_text \"Registration office No. 1\"", app.Do("back"));
            }
        }

        /// <summary>
        /// J11 in the Business app: an organisation's service opens the web form; the sent
        /// application is in the feed of the home screen at the next start.
        /// </summary>
        [Fact]
        public void BusinessWebFormApplicationShowsInTheFeed()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-business-").FullName;
            try
            {
                using (StartSession.StartServer(out var url))
                {
                    string order;
                    using (var app = StartSession.SignedIn("business", url, data))
                    {
                        var card = app.Do("location 55.75 37.61", "tap goCatalog", "item ServicesRecyclerView 4");
                        Assert.Contains("url=\"" + url + "mobile/card/10000000004/1\"", card);

                        var form = app.Do("js Android.notify {\"eventType\":\"submitForm\",\"eventParams\":[{\"key\":\"formMnemonic\",\"value\":\"10000000004_1\"},{\"key\":\"targetId\",\"value\":\"10000000040\"}]}");
                        order = Regex.Match(form, @"Заявление № (\d+)\.").Groups[1].Value;
                        Assert.NotEmpty(order);
                        app.Send("js Android.notify {\"eventType\":\"submitForm\",\"eventParams\":[{\"key\":\"orderId\",\"value\":\"" + order + "\"}]}");
                        Assert.DoesNotContain("WebView #webView", app.Send("screen"));
                    }

                    using (var next = new StartSession("business", data, url))
                    {
                        Assert.Equal("ok", next.Started);
                        var home = next.Do("1234".Select(digit => "tap digit_" + digit).ToArray());
                        Assert.Contains("TextView \"Application No. " + order + ": sent\"", home);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        /// <summary>
        /// J09 in the Business app signed out: the login screen's "Каталог услуг" lists the catalog of
        /// the region the server finds for the device's position.
        /// </summary>
        [Fact]
        public void BusinessSignedOutCatalogListsTheRegionsCategories()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.Fresh("business", url))
            {
                Assert.Equal("ok", app.Started);
                var catalog = app.Do("item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave", "tap goCatalog", "location 55.75 37.62");
                Assert.Contains("#categories_recycler_view items=2", catalog);
                Assert.Contains("#itemTitle \"Passports and registration\"", catalog);
                Assert.Contains("#itemTitle \"Moscow (Russia)\"", catalog);

                // The region's departments, and one of them with its service.
                var regional = app.Do("tap Regional departments");
                Assert.Contains("#itemTitleView \"Moscow Department of Transport\"", regional);
                Assert.Contains("#TitleLabel \"Parking permit\"", app.Do("tap Moscow Department of Transport"));
            }
        }

        /// <summary>
        /// J11: a third party's request in the feed is accepted from its details; the server's answer
        /// gives the order its accepted status.
        /// </summary>
        [Theory]
        [InlineData("client")]
        [InlineData("business")]
        public void ThirdPartyRequestIsAccepted(string app)
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn(app, url))
            {
                var request = session.Do("tap gotoFeed", "tap Request from LLC Romashka");
                Assert.Contains("\"Waiting for your answer «Access to your vehicle data»\"", request);
                var accepted = session.Do("tap acceptThirdParty");
                Assert.Contains("\"Accepted by the applicant\"", accepted);
                Assert.Contains("Button #acceptThirdParty \"Принять\" gone", accepted);
            }
        }

        private static string[] Pin()
        {
            return "1234".Select(digit => "tap digit" + digit).ToArray();
        }
    }
}
