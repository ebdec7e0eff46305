using System.Collections.Generic;
using MvvmCross.Platform;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using SolnoLor.Utilities;
using Xunit;

namespace SolnoLor.Tests
{
    [CollectionDefinition("Settings", DisableParallelization = true)]
    public class SettingsCollection
    {
    }

    [Collection("Settings")]
    public class RequestUrlsTests
    {
        [Fact]
        public void CustomServerBuildsAddressesFromSavedBaseUrls()
        {
            var settings = new SettingsImplementation();
            Mvx.RegisterSingleton<ISettings>(settings);
            var keys = new[] { "BaseGuUrl_key", "BaseValnozo_key", "LkPortalUrl_key" };
            var saved = new Dictionary<string, string>();
            foreach (var key in keys)
            {
                saved[key] = settings.Contains(key) ? settings.GetValueOrDefault<string>(key) : null;
            }
            var savedServer = RequestUrls.CurrentServer;
            try
            {
                settings.AddOrUpdateValue("BaseGuUrl_key", "http://127.0.0.1:5123/");
                settings.AddOrUpdateValue("BaseValnozo_key", "http://127.0.0.1:5124/");
                settings.AddOrUpdateValue("LkPortalUrl_key", "http://127.0.0.1:5125/");
                RequestUrls.CurrentServer = GuServer.Custom;

                Assert.Equal("http://127.0.0.1:5123/api/lk/v1/feeds/counters/", RequestUrls.Feed.FeedCounters);
                Assert.Equal("http://127.0.0.1:5124/rs/prns/", RequestUrls.Profile.PersonalData);
                Assert.Equal("http://127.0.0.1:5125/", RequestUrls.LkPortalUrl);
                Assert.Equal("http://127.0.0.1:5123/tut-nichego-net", RequestUrls.RedirectUrl);
            }
            finally
            {
                RequestUrls.CurrentServer = savedServer;
                foreach (var kv in saved)
                {
                    if (kv.Value == null)
                    {
                        settings.Remove(kv.Key);
                    }
                    else
                    {
                        settings.AddOrUpdateValue(kv.Key, kv.Value);
                    }
                }
            }
        }

        [Fact]
        public void CustomServerGivesTheTestAppealsPortal()
        {
            var savedServer = RequestUrls.CurrentServer;
            try
            {
                RequestUrls.CurrentServer = GuServer.Uat;
                var testPortal = RequestUrls.FgisdoUrl;
                RequestUrls.CurrentServer = GuServer.Custom;

                Assert.Equal(testPortal, RequestUrls.FgisdoUrl);
            }
            finally
            {
                RequestUrls.CurrentServer = savedServer;
            }
        }
    }
}
