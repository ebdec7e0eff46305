/*
 * End-to-end tests that run the server in this process and drive the client or business app
 * through StartSession. Each command sent (tap, type, item, back, push, finger, open, screen)
 * returns a text dump of the current screen, and the assertions search that dump. A test starts a
 * server either on the seed data with StartServer(out url, out sms) or on a copy whose
 * banners.json gains a disclaimer. It then opens sessions on a data folder. Reusing one temporary
 * folder across several sessions is what lets a later start see the PIN, login and settings an
 * earlier start left.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// Jobs J01–J07 from the apps' start: notices, first-use tutorial, recovery and login FAQ,
    /// registration with an SMS code, PIN and fingerprint, organisation choice, start-a-business.
    /// </summary>
    public class J01J07StartJobsTests
    {
        /// <summary>
        /// Steps that take the client app from a first start to its login screen with Custom chosen
        /// as its server setting.
        /// </summary>
        static readonly string[] ClientCustom = { "item view_pager 4", "tap choose_server_button", "tap Custom", "tap btn_save" };
        /// <summary>
        /// The business app reaches the same server choice through the login button of its own
        /// tutorial, and saves it with a differently named button.
        /// </summary>
        static readonly string[] BusinessCustom = { "item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave" };

        [Fact]
        public void J01ClientClosableNoticeClosesAndASubscribedHomeNoticeStaysSubscribed()
        {
            // The notice content, for the person app: closable, with a button whose target is a
            // url key.
            var notice = new JsonObject
            {
                ["appType"] = "person", ["closable"] = true, ["title"] = "Новая версия", ["text"] = "Доступна новая версия приложения.",
                ["button"] = new JsonObject { ["buttonTitle"] = "Подробнее", ["target"] = new JsonArray(new JsonObject { ["key"] = "url", ["value"] = "http://127.0.0.1/news" }) }
            };
            // The notice travels as a JSON string inside the disclaimer's ru message, so it is
            // serialised with ToJsonString rather than nested as an object.
            var disclaimer = new JsonObject
            {
                ["id"] = "10", ["mnemonic"] = "SMU_COMMON.V2", ["level"] = "Optional", ["target"] = "Href",
                ["messages"] = new JsonArray(new JsonObject { ["language"] = "ru", ["message"] = notice.ToJsonString() })
            };
            // The home screen's notice with notifications, once subscribed: its text and no subscribe action.
            var subscribed = "#tv_banner_msg \"Some services may answer slowly today.\\\\n" + SolnoLor.Common.StringResources.Banners_WeNotifyWhenOk + "\"\n\\s*TextView #tv_banner_action \"Все события\" gone";
            // One data folder serves both sessions below, so the second start finds the PIN and
            // state the first one left.
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                // The server outlives both sessions and keeps the subscription made in the first
                // one.
                using (StartServer(disclaimer, out var url))
                {
                    using (var session = new StartSession("client", data, url))
                    {
                        Assert.Equal("ok", session.Started);
                        // Once the server choice is saved, the blocking notice is the screen that
                        // appears.
                        var shown = session.Do(ClientCustom);
                        Assert.StartsWith("activity AppBlockView", shown);
                        Assert.Contains("#disclamerTitle \"Новая версия\"", shown);
                        Assert.Contains("#closeButton \"Закрыть\"", shown);
                        // Closing the notice goes on to the login screen.
                        var login = session.Do("tap closeButton");
                        Assert.Contains("#login_button \"Войти\"", login);
                        var pin = "1234".Select(d => "tap digit" + d);
                        // tap login_button signs in, then the same four digits, typed twice, set
                        // and confirm the new PIN.
                        var root = session.Do(new[] { "tap login_button" }.Concat(pin).Concat(pin).ToArray());
                        Assert.StartsWith("activity RootView", root);

                        // Paging the banners to item 2 shows the service notice with its Все
                        // события action still visible.
                        var offered = session.Do("item banners_view_pager 2");
                        Assert.Matches("#tv_banner_msg \"Some services may answer slowly today.\"\n\\s*TextView #tv_banner_action \"Все события\"\n", offered);
                        // Subscribing through the events action replaces the action with the
                        // notification promise, matched by the subscribed pattern.
                        Assert.Matches(subscribed, session.Do("tap Все события", "tap " + SolnoLor.Common.StringResources.Subscribe));
                    }
                    // The next start: the blocking notice shows once a run and closes again; the
                    // server keeps the subscription (its check answers 409).
                    using (var next = new StartSession("client", data, url))
                    {
                        Assert.Equal("ok", next.Started);
                        // The notice appears again on this start and is closed the same way before
                        // unlocking.
                        var unlock = next.Do("tap closeButton");
                        // Unlocking follows whichever screen appears: a fingerprint prompt gets a
                        // matching finger, otherwise the PIN is typed once.
                        var home = unlock.Contains("#ButtonFingerprintCancel") ? next.Do("finger ok") : next.Do("1234".Select(d => "tap digit" + d).ToArray());
                        Assert.StartsWith("activity RootView", home);
                        // In a new app run, the home notice still shows as subscribed.
                        Assert.Matches(subscribed, next.Do("item banners_view_pager 2"));
                    }
                }
            }
            finally
            {
                // Deleted recursively in finally, so the folder goes even when an assertion fails.
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void J01BusinessMandatoryNoticeOverThePinScreenCannotBeDismissed()
        {
            // A mandatory notice carrying a code and plain text as its message, unlike the JSON
            // message in the client test.
            var disclaimer = new JsonObject
            {
                ["id"] = "11", ["mnemonic"] = "SMU_COMMON", ["code"] = "SMU_COMMON_1", ["level"] = "Mandatory",
                ["messages"] = new JsonArray(new JsonObject { ["language"] = "ru", ["message"] = "Приложение временно недоступно: идут работы." })
            };
            var data = Directory.CreateTempSubdirectory("solnolor-business-").FullName;
            try
            {
                // This first server has no notice; it is there only so this start can log in and
                // store a PIN in the data folder.
                using (StartServer(out var url, out _))
                using (var first = new StartSession("business", data, url))
                {
                    // The business keypad's digit ids carry an underscore.
                    var pin = "1234".Select(d => "tap digit_" + d);
                    first.Do(BusinessCustom.Append("tap login_button").Concat(pin).Concat(pin).ToArray());
                }
                // The next start, against a server whose store now holds the notice, opens with the PIN.
                using (StartServer(disclaimer, out var url))
                using (var next = new StartSession("business", data, url))
                {
                    // screen only reads the current state, so this is what the app opens with.
                    var shown = next.Send("screen");
                    Assert.StartsWith("activity AppBlockView", shown);
                    Assert.Contains("#disclamerText \"Приложение временно недоступно: идут работы.\"", shown);
                    // The close button exists but is gone, so a mandatory notice cannot be closed.
                    Assert.Contains("#buttonClose \"Закрыть\" gone", shown);
                    // Back leaves the notice on screen and produces an android.intent.action.MAIN
                    // intent instead of reaching the PIN.
                    var back = next.Do("back");
                    Assert.StartsWith("activity AppBlockView", back);
                    Assert.Contains("intent android.intent.action.MAIN", back);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void J01SplashHandsThePushParametersOnAfterTheStartFromANotification()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (StartServer(out var url, out _))
                {
                    var pin = "1234".Select(d => "tap digit" + d).ToArray();
                    using (var first = new StartSession("client", data, url))
                    {
                        first.Do(ClientCustom.Append("tap login_button").Concat(pin).Concat(pin).ToArray());
                        // The push's pguParams and payload come back as posted notification 99,
                        // with the payload as its text.
                        var pushed = first.Do("push pguParams=et=ORDER_STATUS|5001 payload=Application 5001 changed");
                        Assert.Contains("notification 99 \"Госуслуги\" \"Application 5001 changed\"", pushed);
                    }
                    // Starting with --notification 99 on the same data folder opens the app from
                    // that notification, with a PIN already stored.
                    using (var tapped = new StartSession("client", data, url, "--notification", "99"))
                    {
                        Assert.Equal("ok", tapped.Started);
                        // The fingerprint prompt is dismissed so the PIN can be typed.
                        tapped.Do("tap ButtonFingerprintCancel");
                        foreach (var digit in pin)
                        {
                            tapped.Send(digit);
                        }
                        // The order-status push opens the events feed after the PIN.
                        var feed = tapped.Send("screen");
                        // After the PIN, the push's parameters are carried through and the events
                        // feed with its filter opens, not the plain home screen.
                        Assert.StartsWith("activity RootView", feed);
                        Assert.Contains("#feed_filter_spinner", feed);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void J02ClientFirstStartPagesTheTutorialSlidesThenShowsTheLoginButtons()
        {
            using (StartServer(out var url, out _))
            using (var session = Fresh("client", url))
            {
                var slides = session.Send("screen");
                // The client tutorial has five pages, counted from zero.
                Assert.Contains("#view_pager page=0 of 5", slides);
                Assert.Contains("#nextButton \"Далее\"", slides);
                Assert.Contains("#view_pager page=1 of 5", session.Do("tap nextButton"));
                // From item 3, the tour's login button lands on page 4, the last one, where the
                // login buttons are.
                var login = session.Do("item view_pager 3", "tap tourLoginButton");
                Assert.Contains("#view_pager page=4 of 5", login);
                Assert.Contains("#login_button \"Войти\"", login);
            }
        }

        [Fact]
        public void J03LoginFaqComesFromTheServerAndRecoveryOpensTheRecoveryPage()
        {
            using (StartServer(out var url, out _))
            {
                using (var session = Fresh("client", url))
                {
                    // The login screen lists three FAQ items taken from the server, and the PIN
                    // question is not among them.
                    var login = session.Do(ClientCustom);
                    Assert.Contains("#faqListView items=3", login);
                    Assert.Contains("\"How do I register?\"", login);
                    Assert.DoesNotContain("What is the app PIN for?", login);
                    // Opening item 1 shows its question and answer on a details screen.
                    var answer = session.Do("item faqListView 1");
                    Assert.Contains("#fragment_support_details_faq_question_text_view \"I forgot my password\"", answer);
                    Assert.Contains("text \"Tap Recover password on the sign-in page.\"", answer);
                }
                using (var session = Fresh("business", url))
                {
                    // The business app shows the same FAQ under its own view ids; item 2 is the
                    // registration question here.
                    var answer = session.Do(BusinessCustom.Append("item faqListView 2").ToArray());
                    Assert.Contains("#tv_question_title \"How do I register?\"", answer);
                    Assert.Contains("text \"Tap Register, enter your name and phone, then the code from the SMS.\"", answer);
                    // Back returns to login, where the recovery button opens a titled page whose
                    // content and address come from the server's recovery/ path.
                    var recovery = session.Do("back", "tap Восстановить пароль");
                    Assert.Contains("title=\"Восстановление пароля\"", recovery);
                    Assert.Contains("\"Password recovery\"", recovery);
                    Assert.Contains("recovery/", recovery);
                }
            }
        }

        [Theory]
        [InlineData("client")]
        [InlineData("business")]
        public void J04RegistrationChecksTheFormAndTheSmsCodeThenSetsAPin(string app)
        {
            // Both apps share the registration flow but name the phone and code fields
            // differently.
            var business = app == "business";
            using (StartServer(out var url, out var sms))
            using (var session = Fresh(app, url))
            {
                var phone = business ? "et_mobile_phone" : "mobilePhoneEdit";
                var code = business ? "keyboardInput_editField" : "verification_value";
                // Register is tapped twice: the first tap opens the form and the second submits it
                // empty.
                var empty = session.Do((business ? BusinessCustom : ClientCustom).Concat(new[] { "tap Зарегистрироваться", "tap Зарегистрироваться" }).ToArray());
                Assert.Contains("Фамилия: поле обязательно для заполнения", empty);
                // Close dismisses the error dialog before the terms link is followed.
                var terms = session.Do("tap Close", "tap Условия использования");
                Assert.Contains("TextView \"Условия использования\"", terms);
                Assert.Contains(business ? "WebView #WebView" : "WebView #web_content", terms);
                Assert.Contains("#" + phone, session.Do("back"));
                // A phone too short for the form's format fails validation before any code is
                // sent.
                var malformed = session.Do("type Фамилия Petrov", "type Имя Petr", "type " + phone + " 912345", "tap Зарегистрироваться");
                Assert.Contains("Телефон: неверный формат поля", malformed);

                // Only this well-formed number gets a code sent, and the server logs that code
                // where SmsLog catches it.
                var sent = session.Do("tap Close", "type " + phone + " +7(912)345-67-89", "tap Зарегистрироваться");
                Assert.Contains("\"A code was sent to +7(912)345-67-89\"", sent);
                // A wrong code makes the Неверный код text visible, so the line must appear
                // without the gone marker.
                var wrong = session.Do("type " + code + " 000000", "tap Continue");
                Assert.DoesNotContain("\"Неверный код\" gone", wrong);
                Assert.Contains("\"Неверный код\"", wrong);

                // Typing the code the server logged leads on to PIN setup.
                var pin = session.Do("type " + code + " " + sms.LastCode, "tap Continue");
                Assert.Contains("Please enter user pincode", pin);
                // The same four digits twice, using each app's keypad ids.
                var digits = Enumerable.Repeat("1234".Select(d => (business ? "tap digit_" : "tap digit") + d), 2).SelectMany(d => d);
                if (business)
                {
                    // A user without an organisation goes on to the start-a-business tutorial.
                    var start = session.Do(digits.Append("tap registrationcomplete_ok_button").ToArray());
                    Assert.Contains("#tab_fixed_0 \"Start work tutorial tab employee\"", start);
                    Assert.Contains("#tutorial_help_item", start);
                }
                else
                {
                    // The drawer shows the name typed into the form, followed by a space.
                    var root = session.Do(digits.Append("drawer").ToArray());
                    Assert.StartsWith("activity RootView", root);
                    Assert.Contains("#fio \"Petrov Petr \"", root);
                }
            }
        }

        [Fact]
        public void J04APhoneInUseOffersAccessRecoveryInsteadOfACode()
        {
            using (StartServer(out var url, out _))
            using (var session = Fresh("client", url))
            {
                // The first user's confirmed phone, in the form's own format.
                var used = session.Do(ClientCustom.Concat(new[] { "tap Зарегистрироваться", "type Фамилия Ivanov", "type Имя Ivan", "type mobilePhoneEdit +7(900)000-00-01", "tap Зарегистрироваться" }).ToArray());
                Assert.Contains("TextView \"" + SolnoLor.Common.StringResources.ThePhoneIsAlreadyInUse + "\"", used);
                // Matching up to the line end ensures no gone or disabled marker follows the
                // recovery button; the appended newline covers the case where it is the last line.
                Assert.Contains("Button \"Восстановить доступ\"\n", used + "\n");
                Assert.Contains("Button \"Зарегистрироваться\" gone", used);
            }
        }

        [Fact]
        public void J05ClientFingerprintOpensTheRootAndSignOutLeadsToLoginOnTheNextStart()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (StartServer(out var url, out _))
                {
                    var pin = "1234".Select(d => "tap digit" + d);
                    using (var first = new StartSession("client", data, url))
                    {
                        // First start: login and a new PIN lead to the root screen.
                        Assert.StartsWith("activity RootView", first.Do(ClientCustom.Append("tap login_button").Concat(pin).Concat(pin).ToArray()));
                    }
                    using (var next = new StartSession("client", data, url))
                    {
                        // The next start on the same data offers fingerprint unlock first.
                        Assert.Contains("#ButtonFingerprintCancel", next.Send("screen"));
                        // A failed finger shows an error and does not reach the root screen.
                        var failed = next.Do("finger fail");
                        Assert.Contains("#textview_error \"", failed);
                        Assert.DoesNotContain("activity RootView", failed);
                        Assert.StartsWith("activity RootView", next.Do("finger ok"));

                        // Sign-out goes through the drawer's first item and a confirmation.
                        var confirm = next.Do("drawer", "item navigationRv 0", "tap Выйти");
                        Assert.Contains("\"Exit confirm\"", confirm);
                        Assert.Contains("#login_button \"Войти\"", next.Do("tap Yes"));
                    }
                    using (var last = new StartSession("client", data, url))
                    {
                        // After sign-out, the third start goes straight to login with no PIN
                        // keypad.
                        var login = last.Send("screen");
                        Assert.Contains("#login_button \"Войти\"", login);
                        Assert.DoesNotContain("#digit1", login);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void J05BusinessFingerprintOffersAfterTheNewPinAndPinResetLeadsToLogin()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-business-").FullName;
            try
            {
                using (StartServer(out var url, out _))
                {
                    var pin = "1234".Select(d => "tap digit_" + d);
                    using (var first = new StartSession("business", data, url))
                    {
                        // After the new PIN, the business app offers fingerprint unlock, and
                        // accepting it goes on to the organisation list.
                        var offer = first.Do(BusinessCustom.Append("tap login_button").Concat(pin).Concat(pin).ToArray());
                        Assert.Contains("#fragment_fingerprint_yes \"Да\"", offer);
                        Assert.Contains("\"LLC Romashka\"", first.Do("tap fragment_fingerprint_yes"));
                    }
                    using (var next = new StartSession("business", data, url))
                    {
                        // The next start opens with the fingerprint prompt; a failed finger shows
                        // the retry status on the prompt itself.
                        Assert.Contains("#fragment_fingerprint_cancel", next.Send("screen"));
                        Assert.Contains("#fragment_fingerprint_status \"Отпечаток не распознан. Попробуйте еще.\"", next.Do("finger fail"));
                        Assert.Contains("\"LLC Romashka\"", next.Do("finger ok"));
                    }
                    using (var reset = new StartSession("business", data, url))
                    {
                        // Cancelling the prompt and resetting the PIN returns to login.
                        var login = reset.Do("tap fragment_fingerprint_cancel", "tap reset_pincode_link");
                        Assert.Contains("#login_button \"Войти\"", login);

                        // Signed in again (the login screen chose Prod; fingerprint unlock stays on), the profile's exit button signs out to the login screen.
                        reset.Do(BusinessCustom.Skip(2).Append("tap login_button").Concat(pin).Concat(pin).Append("item list 0").ToArray());
                        Assert.Contains("\"Exit confirm\"", reset.Do("tap ivBurger", "item recyclerView 0", "tap profile_logout_button"));
                        Assert.Contains("#login_button \"Войти\"", reset.Do("tap Yes"));
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void J06ChangingTheOrganisationShowsTheChosenOneInTheMenu()
        {
            // The session starts already signed in to the business app, so the test opens the menu
            // at once.
            using (StartServer(out var url, out _))
            using (var session = StartSession.SignedIn("business", url))
            {
                var menu = session.Do("tap ivBurger");
                Assert.Contains("#rootMenuAnotherOrganisation \"Сменить организацию\"", menu);
                var list = session.Do("tap Сменить организацию");
                Assert.Contains("\"LLC Romashka\"", list);
                Assert.Contains("\"IE Ivanov I. I.\"", list);
                // Choosing the second entry returns to the root screen, and the menu then shows
                // that organisation under the change item.
                var chosen = session.Do("item list 1", "tap ivBurger");
                Assert.StartsWith("activity RootView", chosen);
                Assert.Contains("#rootMenuAnotherOrganisation \"Сменить организацию\"\n      TextView \"IE Ivanov I. I.\"", chosen);
            }
        }

        [Fact]
        public void J07SecondUserWithoutOrganisationRegistersASoleTraderFromTheStartTutorial()
        {
            using (StartServer(out var url, out _))
            using (var session = Fresh("business", url))
            {
                // The sign-in service's recovery page signs the second user in on the device's browser.
                session.Do(BusinessCustom.Append("tap Восстановить пароль").ToArray());
                var pin = "1234".Select(d => "tap digit_" + d);
                // The login query names the second user; the PIN typed twice then leads to the
                // start-work tutorial with its join and add tabs.
                var tutorial = session.Do(new[] { "open " + url + "recovery/?login=petrov" }.Concat(pin).Concat(pin).ToArray());
                Assert.Contains("#tab_fixed_0 \"Start work tutorial tab join\"", tutorial);
                Assert.Contains("#tab_fixed_1 \"Start work tutorial tab add\"", tutorial);
                Assert.Contains("#tutotial_item_first_level_info_title \"Item 1 organization info text\"", tutorial);

                // The certification-centres page (a fixed outside host) hands its links to other apps.
                var centres = session.Do("tap tab_fixed_1", "tap Item 3 organization info text", "tap Item 3 organization sub 2 header text", "tap Item 3 organization sub 2 link text");
                Assert.Contains("title=\"Certification centers\"", centres);
                // Opening an outside address yields a VIEW intent handed to other apps rather than
                // a page in the app.
                Assert.Contains("intent android.intent.action.VIEW https://www.nalog.ru/", session.Do("open https://www.nalog.ru/"));
                session.Do("back");

                // The form opens with the user's INN filled in and the submit button disabled.
                var form = session.Do("tap Item 3 organization sub 1 header text", "tap Зарегистрировать ИП");
                Assert.Contains("#input_inn \"770000000002\"", form);
                Assert.Contains("Button \"Зарегистрировать\" disabled", form);
                // An OGRNIP the server does not know gives the generic OGRNIP error.
                var unknown = session.Do("type input_ogrnip 304770000000099", "tap Зарегистрировать");
                Assert.Contains("#ogrnip_error \"OGRNIP generic error\"", unknown);
                // type with no value empties the INN, which shows the INN error and disables
                // submit again.
                var empty = session.Do("tap Close", "type input_inn");
                Assert.Contains("#inn_error \"INN generic error\"", empty);
                Assert.Contains("Button \"Зарегистрировать\" disabled", empty);

                // An OGRNIP already registered: the app's dialog, whose "go to registration" stays on the form.
                var registered = session.Do("type input_inn 770000000002", "type input_ogrnip 300000000000001", "tap Зарегистрировать");
                Assert.Contains("TextView \"" + SolnoLor.Common.Business.StringResources_Business.RegisterIp_IPisAlreadyRegistered_Message + "\"", registered);
                // Go to registration keeps the typed OGRNIP on the form.
                Assert.Contains("#input_ogrnip \"300000000000001\"", session.Do("tap " + SolnoLor.Common.Business.StringResources_Business.GoToRegistration));

                // A valid pair registers the sole trader; declining fingerprint unlock leads to
                // the root screen, whose menu shows the user's full name.
                var root = session.Do("type input_inn 770000000002", "type input_ogrnip 304770000000021", "tap Зарегистрировать", "tap fragment_fingerprint_no", "tap ivBurger");
                Assert.StartsWith("activity RootView", root);
                Assert.Contains("#fio \"Petrov Petr Petrovich\"", root);
            }
        }

        /// <summary>stubs/Server in this process, with the codes its SMS gateway stand-in sends.</summary>
        static WebApplication StartServer(out string url, out SmsLog sms)
        {
            // Starts the server on the seed data and fills url.
            var server = StartSession.StartServer(out url);
            sms = new SmsLog();
            // Adding the provider to the running server's logger factory lets SmsLog receive what
            // the server logs.
            server.Services.GetRequiredService<ILoggerFactory>().AddProvider(sms);
            return server;
        }

        /// <summary>
        /// stubs/Server in this process on a copy of its seed data whose banners.json also holds the
        /// disclaimer (deleted when the server is disposed).
        /// </summary>
        static IDisposable StartServer(JsonObject disclaimer, out string url)
        {
            // Each call copies the seed data afresh, so the added disclaimer does not touch the
            // seed files or other servers.
            var data = Directory.CreateTempSubdirectory("solnolor-data-").FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
            {
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            }
            var banners = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "banners.json")));
            banners["disclaimers"].AsArray().Add(disclaimer);
            File.WriteAllText(Path.Combine(data, "banners.json"), banners.ToJsonString());
            // Binding port 0 lets the OS choose a free port, which is read and then released for
            // the server to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = $"http://127.0.0.1:{port}/";
            // --urls takes the address without its trailing slash, and --data points the server at
            // the copied folder.
            var server = SolnoLor.Server.Program.Create(new[] { "--urls", url.TrimEnd('/'), "--data", data });
            // Blocks until the server has started, so sessions can connect straight away.
            server.StartAsync().GetAwaiter().GetResult();
            // Disposal stops the server before deleting its data folder.
            return new Cleanup(() =>
            {
                ((IDisposable)server).Dispose();
                Directory.Delete(data, true);
            });
        }

        /// <summary>
        /// Runs the given action on Dispose, so the server and folder cleanup can sit in a using
        /// block.
        /// </summary>
        sealed class Cleanup : IDisposable
        {
            readonly Action action;

            public Cleanup(Action action)
            {
                this.action = action;
            }

            public void Dispose()
            {
                action();
            }
        }

        /// <summary>A first start of the app on a new data folder (deleted when the session ends).</summary>
        static StartSession Fresh(string app, string url)
        {
            var session = StartSession.Fresh(app, url);
            // A start that does not answer ok fails the test here, before any step runs.
            Assert.Equal("ok", session.Started);
            return session;
        }

        /// <summary>The lines the server's SMS gateway stand-in logs.</summary>
        sealed class SmsLog : ILoggerProvider, ILogger
        {
            /// <summary>
            /// A concurrent queue, because the server logs on its own threads while the test reads.
            /// </summary>
            readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

            public string LastCode
            {
                get
                {
                    // Takes the last logged line containing "code" followed by digits, so after
                    // several sends the newest code wins; group 1 holds the digits.
                    var match = lines.Select(l => Regex.Match(l, @"code (\d+)")).LastOrDefault(m => m.Success);
                    // Fails with a clear message instead of a null reference when no code was
                    // logged.
                    Assert.True(match != null, "no SMS code was sent");
                    return match.Groups[1].Value;
                }
            }

            public ILogger CreateLogger(string categoryName)
            {
                // Only the SolnoLor.Server.Sms category is collected; every other category gets
                // NullLogger.
                return categoryName == "SolnoLor.Server.Sms" ? this : Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;
            }

            public IDisposable BeginScope<TState>(TState state)
            {
                return null;
            }

            public bool IsEnabled(LogLevel logLevel)
            {
                // Every level is enabled, so no SMS line is filtered out here.
                return true;
            }

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                // The formatter renders the message text that LastCode's regex searches.
                lines.Enqueue(formatter(state, exception));
            }

            public void Dispose()
            {
            }
        }
    }
}
