using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Network.Reachability;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using RestSharp.Portable;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Quiz;
using SolnoLor.ContentProviders.Services;
using SolnoLor.Data.Context;
using SolnoLor.Data.Interface;
using SolnoLor.Data.Repository;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Factory;
using SolnoLor.SAL.Providers;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// A backend on 127.0.0.1: each request is recorded and answered by Reply.
    /// </summary>
    public sealed class SalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public SalServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            Task.Run(Loop);
        }

        public string BaseUrl { get; }

        public List<HttpListenerRequest> Requests { get; } = new List<HttpListenerRequest>();

        public Func<HttpListenerRequest, (int Status, string ContentType, string Body, string[] Cookies)> Reply { get; set; }

        private async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                lock (Requests)
                {
                    Requests.Add(context.Request);
                }
                var reply = Reply(context.Request);
                context.Response.StatusCode = reply.Status;
                foreach (var cookie in reply.Cookies ?? new string[0])
                {
                    context.Response.Headers.Add("Set-Cookie", cookie);
                }
                if (reply.Body != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(reply.Body);
                    context.Response.ContentType = reply.ContentType;
                    context.Response.ContentLength64 = bytes.Length;
                    await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    /// <summary>
    /// The services the request layer resolves: the app's settings pointed at the server through the
    /// Custom server, its HTTP client factory, and the request cache on a SQLite file.
    /// </summary>
    public sealed class SalFixture : IDisposable
    {
        public SalFixture()
        {
            Server = new SalServer();
            var settings = new SettingsImplementation();
            Mvx.RegisterSingleton<ISettings>(settings);
            settings.AddOrUpdateValue("GuServerType_key", (int)GuServer.Custom);
            settings.AddOrUpdateValue("BaseGuUrl_key", Server.BaseUrl);
            settings.AddOrUpdateValue("BaseValnozo_key", Server.BaseUrl);
            RequestUrls.CurrentServer = (GuServer)settings.GetValueOrDefault("GuServerType_key", 0);

            Mvx.RegisterSingleton<ITargetPlatform>(new Device());
            Mvx.RegisterSingleton<IDeviceService>(new Device());
            Mvx.RegisterSingleton<IMvxReachability>(new Device());
            Mvx.RegisterSingleton<IRefreshSessionProvider>(new Device());
            Mvx.RegisterSingleton<IHttpClientFactory>(new CustomHttpClientFactory());

            DbPath = Path.Combine(Path.GetTempPath(), "sal-cache-" + Guid.NewGuid().ToString("N") + ".sqlite");
            Context = new DbContext(new Device { DbPath = DbPath });
            Context.CreateTable<CacheRequestRecord>();
            Mvx.RegisterSingleton<IBaseEntityRepository<CacheRequestRecord>>(new BaseEntityRepository<CacheRequestRecord>(Context));
        }

        public SalServer Server { get; }

        public string DbPath { get; }

        public DbContext Context { get; }

        /// <summary>
        /// Clears the session and gives every request the same answer.
        /// </summary>
        public void Answer(int status, string body, params string[] cookies)
        {
            var session = Session.Instance;
            session.SessionId = null;
            session.AccessToken = null;
            session.UserId = null;
            session.JSessionId = null;
            session.NscName = null;
            session.NscValue = null;
            session.NeedClearSession = false;
            session.IsRevoke = false;
            lock (Server.Requests)
            {
                Server.Requests.Clear();
            }
            Server.Reply = r => (status, "application/json; charset=utf-8", body, cookies);
        }

        public void Dispose()
        {
            RequestUrls.CurrentServer = GuServer.Prod;
            var settings = Mvx.Resolve<ISettings>();
            settings.Remove("GuServerType_key");
            settings.Remove("BaseGuUrl_key");
            settings.Remove("BaseValnozo_key");
            Server.Dispose();
            Context.Dispose();
            File.Delete(DbPath);
        }

        /// <summary>
        /// The device: an Android phone with no outside network and no way to renew tokens.
        /// </summary>
        private class Device : ITargetPlatform, IDeviceService, IMvxReachability, IRefreshSessionProvider, ISQLiteConnectionFactory
        {
            public string DbPath { get; set; }

            public Platform Platform => Platform.Droid;

            public string DeviceUid => "uid";

            public string DeviceName => "phone";

            public string DeviceType => "phone";

            public string DeviceModel => "model";

            public string OsVersion => "9";

            public string OsName => "Android";

            public string AdvertisingId => "ad-id";

            public string AdId => "ad-id";

            public string VendorId => "vendor";

            public void CopyToClipboard(string value)
            {
            }

            public bool IsHostReachable(string host)
            {
                return false;
            }

            public Task<bool> RefreshTokens()
            {
                return Task.FromResult(false);
            }

            public SQLiteConnectionWithLock Create()
            {
                return new SQLiteConnectionWithLock(new SQLitePlatformAndroidN(), new SQLiteConnectionString(DbPath, true));
            }
        }
    }

    [CollectionDefinition("Sal", DisableParallelization = true)]
    public class SalCollection : ICollectionFixture<SalFixture>
    {
    }

    /// <summary>
    /// How RequestBase.Execute turns answers and failures into the Error it returns.
    /// </summary>
    [Collection("Sal")]
    public class SalRequestTests
    {
        private readonly SalFixture _fixture;

        public SalRequestTests(SalFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public async Task BodyErrorCodeTakesItsValnozoTextAndAnUnknownCodeTheGenericError()
        {
            _fixture.Answer(200, "{\"error\":{\"code\":\"VALNOZO-020007\"}}");
            var known = await new ProfileContentProvider().GetVehicles("oid-1");

            Assert.Equal("VALNOZO-020007", known.Error.Code);
            Assert.Equal("Не удается обновить данные.", known.Error.Message);

            _fixture.Answer(200, "{\"error\":{\"code\":\"77\"}}");
            var unknown = await new ProfileContentProvider().GetVehicles("oid-1");

            Assert.Equal("400", unknown.Error.Code);
            Assert.Equal("Сервис временно недоступен", unknown.Error.Message);
        }

        [Fact]
        public async Task ErrorStatusTakesItsEntryOfTheStatusTable()
        {
            _fixture.Answer(503, "{}");

            var response = await new FeedContentProvider().GetFeedItemDetails("5");

            Assert.Equal("/api/lk/v1/feeds/5", _fixture.Server.Requests.Single().Url.AbsolutePath);
            Assert.Equal("503", response.Error.Code);
            Assert.Equal("Сервис временно недоступен", response.Error.Message);
        }

        [Fact]
        public async Task UnmappedStatusLeavesTheGenericErrorOfTheTableAsItIs()
        {
            _fixture.Answer(418, "{}");
            var quiz = await new QuizContentProvider().GetQuiz(false, "1");
            _fixture.Answer(418, "{}");
            var check = await new OrderContentProvider().CancelOrderSMSCheck(1, "123456");

            Assert.Equal("418", quiz.Error.Code);
            Assert.Equal("418", check.Error.Code);

            _fixture.Answer(200, "{\"error\":{\"code\":\"77\"}}");
            var unknown = await new ProfileContentProvider().GetVehicles("oid-1");

            Assert.Equal("400", unknown.Error.Code);
        }

        [Fact]
        public async Task UnauthorizedAnswerWithoutRenewalRevokesTheSession()
        {
            _fixture.Answer(401, "{}");
            Session.Instance.AccessToken = "token";

            var response = await new FeedContentProvider().GetFeedItemDetails("5");

            Assert.Equal("401", response.Error.Code);
            Assert.True(Session.Instance.IsRevoke);
        }

        [Fact]
        public async Task ClearedSessionIsCancelledBeforeSendingAsTimeout()
        {
            _fixture.Answer(200, "{}");
            Session.Instance.NeedClearSession = true;

            var response = await new FeedContentProvider().GetFeedItemDetails("5");

            Assert.Equal("504", response.Error.Code);
            Assert.Empty(_fixture.Server.Requests);
        }

        [Fact]
        public async Task EmptyNoContentAnswerIsReportedAs204()
        {
            _fixture.Answer(204, null);

            var response = await new FeedContentProvider().GetFeedItemDetails("5");

            Assert.Equal("204", response.Error.Code);
        }

        [Fact]
        public async Task NoContentAnswerToTheOrderCancelCheckIsNoError()
        {
            _fixture.Answer(204, null);

            var check = await new OrderContentProvider().CancelOrderSMSCheck(1, "123456");

            Assert.False(check.HasError);
        }

        [Fact]
        public async Task UnreadableAnswerWithoutNetworkIsNoConnection()
        {
            _fixture.Answer(200, null);
            _fixture.Server.Reply = r => (200, "text/html", "<html></html>", null);

            var response = await new FeedContentProvider().GetFeedItemDetails("5");

            Assert.Equal("1001", response.Error.Code);
        }

        [Fact]
        public async Task RejectedOrganisationVehicleShowsTheServerMessage()
        {
            _fixture.Answer(400, "{\"code\":\"VALNOZO-034501\",\"message\":\"Номер указан неверно\"}");

            var response = await new ProfileContentProvider().UpdateOrgVehicle(new Vehicle { Id = 7, Name = "Car" }, "org1");

            Assert.Equal("/rs/orgs/org1/vhls/7", _fixture.Server.Requests.Single().Url.AbsolutePath);
            Assert.Equal("VALNOZO-034501", response.Error.Code);
            Assert.Equal("Номер указан неверно", response.Error.Message);
        }

        [Fact]
        public async Task KnownErrorCodeShowsItsValnozoTextInsteadOfTheServerMessage()
        {
            _fixture.Answer(200, "{\"error\":{\"code\":\"VALNOZO-020007\",\"message\":\"Server text\"}}");

            var response = await new ProfileContentProvider().GetVehicles("oid-1");

            Assert.Equal("Не удается обновить данные.", response.Error.Message);
        }
    }
}
