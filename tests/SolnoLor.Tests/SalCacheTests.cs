/*
 * Checks how the feed counters request uses the SQLite request cache set up by the shared Sal
 * fixture. A first call goes to the server and stores its answer, and a second call is served from
 * the cache without a request. Passing true as the second argument forces a new request. When a
 * forced call gets an error body, the unexpired cached copy is returned instead of the error.
 */
using System.IO;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Services;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Security;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// A cached request (the feed counters, kept ten minutes) answers from the SQLite cache.
    /// </summary>
    [Collection("Sal")]
    public class SalCacheTests
    {
        private readonly SalFixture _fixture;

        public SalCacheTests(SalFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public async Task CachedRequestAnswersFromTheCacheUntilAnUpdateIsForced()
        {
            _fixture.Answer(200, "{\"total\":3,\"unread\":1}");
            // Set after Answer, which clears the user id along with the rest of the session.
            Session.Instance.UserId = "cache-user-1";

            var first = await new FeedContentProvider().GetFeedCounters();
            var second = await new FeedContentProvider().GetFeedCounters();

            // Answer emptied the request list, so a single entry means the second call never
            // reached the server.
            Assert.Single(_fixture.Server.Requests);
            Assert.False(first.Data.IsFromLocalCache);
            Assert.True(second.Data.IsFromLocalCache);
            Assert.Equal(3, second.Data.Total);
            Assert.Contains(_fixture.Context.Connection.Table<CacheRequestRecord>(), r => r.Mnemonic == (int)CacheMnemonic.FeedList && r.ResponseJson.Contains("\"total\":3"));
            Assert.True(new FileInfo(_fixture.DbPath).Length > 0);

            var forced = await new FeedContentProvider().GetFeedCounters(null, true);

            Assert.Equal(2, _fixture.Server.Requests.Count);
            Assert.False(forced.Data.IsFromLocalCache);
        }

        [Fact]
        public async Task FailedCallServesTheUnexpiredCachedCopy()
        {
            _fixture.Answer(200, "{\"total\":5,\"unread\":2}");
            Session.Instance.UserId = "cache-user-2";
            await new FeedContentProvider().GetFeedCounters();

            _fixture.Answer(200, "{\"error\":{\"code\":\"77\"}}");
            // Answer cleared the user id again, so it is restored to the same id the first call
            // ran under.
            Session.Instance.UserId = "cache-user-2";
            var response = await new FeedContentProvider().GetFeedCounters(null, true);

            // The second Answer cleared the list, so this single request is the forced call
            // itself.
            Assert.Single(_fixture.Server.Requests);
            Assert.False(response.HasError);
            Assert.True(response.Data.IsFromLocalCache);
            Assert.Equal(5, response.Data.Total);
        }
    }
}
