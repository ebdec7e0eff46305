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
        static readonly string[] ClientCustom = { "item view_pager 4", "tap choose_server_button", "tap Custom", "tap btn_save" };
        static readonly string[] BusinessCustom = { "item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave" };

        [Fact]
        public void J01ClientClosableNoticeClosesAndIsNotShownAgainAfterSignIn()
        {
            var notice = new JsonObject
            {
                ["appType"] = "person", ["closable"] = true, ["title"] = "Новая версия", ["text"] = "Доступна новая версия приложения.",
                ["button"] = new JsonObject { ["buttonTitle"] = "Подробнее", ["target"] = new JsonArray(new JsonObject { ["key"] = "url", ["value"] = "http://127.0.0.1/news" }) }
            };
            var disclaimer = new JsonObject
            {
                ["id"] = "10", ["mnemonic"] = "SMU_COMMON.V2", ["level"] = "Optional", ["target"] = "Href",
                ["messages"] = new JsonArray(new JsonObject { ["language"] = "ru", ["message"] = notice.ToJsonString() })
            };
            using (StartServer(disclaimer, out var url))
            using (var session = Fresh("client", url))
            {
                var shown = session.Do(ClientCustom);
                Assert.StartsWith("activity AppBlockView", shown);
                Assert.Contains("#disclamerTitle \"Новая версия\"", shown);
                Assert.Contains("#closeButton \"Закрыть\"", shown);
                var login = session.Do("tap closeButton");
                Assert.Contains("#login_button \"Войти\"", login);
                var pin = "1234".Select(d => "tap digit" + d);
                var root = session.Do(new[] { "tap login_button" }.Concat(pin).Concat(pin).ToArray());
                Assert.StartsWith("activity RootView", root);
            }
        }

        [Fact]
        public void J01BusinessMandatoryNoticeCannotBeDismissed()
        {
            var disclaimer = new JsonObject
            {
                ["id"] = "11", ["mnemonic"] = "SMU_COMMON", ["code"] = "SMU_COMMON_1", ["level"] = "Mandatory",
                ["messages"] = new JsonArray(new JsonObject { ["language"] = "ru", ["message"] = "Приложение временно недоступно: идут работы." })
            };
            using (StartServer(disclaimer, out var url))
            using (var session = Fresh("business", url))
            {
                var shown = session.Do(BusinessCustom);
                Assert.StartsWith("activity AppBlockView", shown);
                Assert.Contains("#disclamerText \"Приложение временно недоступно: идут работы.\"", shown);
                Assert.Contains("#buttonClose \"Закрыть\" gone", shown);
                var back = session.Do("back");
                Assert.StartsWith("activity AppBlockView", back);
                Assert.Contains("intent android.intent.action.MAIN", back);
            }
        }

        [Fact]
        public void J02ClientFirstStartPagesTheTutorialSlidesThenShowsTheLoginButtons()
        {
            using (StartServer(out var url, out _))
            using (var session = Fresh("client", url))
            {
                var slides = session.Send("screen");
                Assert.Contains("#view_pager page=0 of 5", slides);
                Assert.Contains("#nextButton \"Далее\"", slides);
                Assert.Contains("#view_pager page=1 of 5", session.Do("tap nextButton"));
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
                    var login = session.Do(ClientCustom);
                    Assert.Contains("#faqListView items=3", login);
                    Assert.Contains("\"How do I register?\"", login);
                    Assert.DoesNotContain("What is the app PIN for?", login);
                    var answer = session.Do("item faqListView 1");
                    Assert.Contains("#fragment_support_details_faq_question_text_view \"I forgot my password\"", answer);
                    Assert.Contains("#fragment_support_details_faq_answer_webview", answer);
                }
                using (var session = Fresh("business", url))
                {
                    var recovery = session.Do(BusinessCustom.Append("tap Восстановить пароль").ToArray());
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
            var business = app == "business";
            using (StartServer(out var url, out var sms))
            using (var session = Fresh(app, url))
            {
                var phone = business ? "et_mobile_phone" : "mobilePhoneEdit";
                var code = business ? "keyboardInput_editField" : "verification_value";
                var empty = session.Do((business ? BusinessCustom : ClientCustom).Concat(new[] { "tap Зарегистрироваться", "tap Зарегистрироваться" }).ToArray());
                Assert.Contains("Фамилия: поле обязательно для заполнения", empty);
                var malformed = session.Do("tap Close", "type Фамилия Petrov", "type Имя Petr", "type " + phone + " 912345", "tap Зарегистрироваться");
                Assert.Contains("Телефон: неверный формат поля", malformed);

                var sent = session.Do("tap Close", "type " + phone + " +7(912)345-67-89", "tap Зарегистрироваться");
                Assert.Contains("\"A code was sent to +7(912)345-67-89\"", sent);
                var wrong = session.Do("type " + code + " 000000", "tap Continue");
                Assert.DoesNotContain("\"Неверный код\" gone", wrong);
                Assert.Contains("\"Неверный код\"", wrong);

                var pin = session.Do("type " + code + " " + sms.LastCode, "tap Continue");
                Assert.Contains("Please enter user pincode", pin);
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
                    var root = session.Do(digits.Append("drawer").ToArray());
                    Assert.StartsWith("activity RootView", root);
                    Assert.Contains("#fio \"Petrov Petr \"", root);
                }
            }
        }

        [Fact]
        public void J06ChangingTheOrganisationShowsTheChosenOneInTheMenu()
        {
            using (StartServer(out var url, out _))
            using (var session = StartSession.SignedIn("business", url))
            {
                var menu = session.Do("tap ivBurger");
                Assert.Contains("#rootMenuAnotherOrganisation \"Сменить организацию\"", menu);
                var list = session.Do("tap Сменить организацию");
                Assert.Contains("\"LLC Romashka\"", list);
                Assert.Contains("\"IE Ivanov I. I.\"", list);
                var chosen = session.Do("item list 1", "tap ivBurger");
                Assert.StartsWith("activity RootView", chosen);
                Assert.Contains("#rootMenuAnotherOrganisation \"Сменить организацию\"\n      TextView \"IE Ivanov I. I.\"", chosen);
            }
        }

        /// <summary>stubs/Server in this process, with the codes its SMS gateway stand-in sends.</summary>
        static WebApplication StartServer(out string url, out SmsLog sms)
        {
            var server = StartSession.StartServer(out url);
            sms = new SmsLog();
            server.Services.GetRequiredService<ILoggerFactory>().AddProvider(sms);
            return server;
        }

        /// <summary>
        /// stubs/Server in this process on a copy of its seed data whose banners.json also holds the
        /// disclaimer (deleted when the server is disposed).
        /// </summary>
        static IDisposable StartServer(JsonObject disclaimer, out string url)
        {
            var data = Directory.CreateTempSubdirectory("solnolor-data-").FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
            {
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            }
            var banners = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "banners.json")));
            banners["disclaimers"].AsArray().Add(disclaimer);
            File.WriteAllText(Path.Combine(data, "banners.json"), banners.ToJsonString());
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = $"http://127.0.0.1:{port}/";
            var server = SolnoLor.Server.Program.Create(new[] { "--urls", url.TrimEnd('/'), "--data", data });
            server.StartAsync().GetAwaiter().GetResult();
            return new Cleanup(() =>
            {
                ((IDisposable)server).Dispose();
                Directory.Delete(data, true);
            });
        }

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
            Assert.Equal("ok", session.Started);
            return session;
        }

        /// <summary>The lines the server's SMS gateway stand-in logs.</summary>
        sealed class SmsLog : ILoggerProvider, ILogger
        {
            readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

            public string LastCode
            {
                get
                {
                    var match = lines.Select(l => Regex.Match(l, @"code (\d+)")).LastOrDefault(m => m.Success);
                    Assert.True(match != null, "no SMS code was sent");
                    return match.Groups[1].Value;
                }
            }

            public ILogger CreateLogger(string categoryName)
            {
                return categoryName == "SolnoLor.Server.Sms" ? this : Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;
            }

            public IDisposable BeginScope<TState>(TState state)
            {
                return null;
            }

            public bool IsEnabled(LogLevel logLevel)
            {
                return true;
            }

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                lines.Enqueue(formatter(state, exception));
            }

            public void Dispose()
            {
            }
        }
    }
}
