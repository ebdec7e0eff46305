/*
 * Checks how the Session singleton is filled from server answers and sent back on later requests,
 * with each test setting the fixture's canned answer first and then reading what the fixture's
 * server recorded. Session.Instance is shared state that one test leaves behind for the next. The
 * shared "Sal" collection fixture is what keeps these tests from overlapping.
 */
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Services;
using SolnoLor.SAL.Security;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The session cookies and tokens that requests take from answers and send back.
    /// </summary>
    [Collection("Sal")]
    public class SalSessionTests
    {
        private readonly SalFixture _fixture;

        public SalSessionTests(SalFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public async Task SessionCookiesOfAnAnswerGoBackWithTheSessionIdOnTheNextRequest()
        {
            // One call to Answer covers both requests, so the cookies from the first answer are
            // already held when the second request goes out.
            _fixture.Answer(200, "{}", "JSESSIONID=js-1; Path=/", "NSC_lb=nsc-1; Path=/");
            Session.Instance.SessionId = "sp-1";

            await new FeedContentProvider().GetFeedItemDetails("1");
            await new FeedContentProvider().GetFeedItemDetails("2");

            Assert.Equal("js-1", Session.Instance.JSessionId);
            // NscName keeps the cookie's name rather than its value, and the value is then sent
            // under that name.
            Assert.Equal("NSC_lb", Session.Instance.NscName);
            // The second request carries the session cookies and id as query parameters, not as
            // cookie headers.
            var second = _fixture.Server.Requests[1].QueryString;
            Assert.Equal("js-1", second["JSESSIONID"]);
            Assert.Equal("nsc-1", second["NSC_lb"]);
            Assert.Equal("sp-1", second["sp_session"]);
        }

        [Fact]
        public async Task ValnozoRequestCarriesTheAccessTokenAsBearer()
        {
            _fixture.Answer(200, "{\"elements\":[{\"id\":3,\"name\":\"Car\"}]}");
            Session.Instance.SessionId = "sp-1";
            Session.Instance.AccessToken = "token-1";

            var response = await new ProfileContentProvider().GetVehicles("oid-1");

            var request = _fixture.Server.Requests.Single();
            Assert.Equal("/rs/prns/oid-1/vhls", request.Url.AbsolutePath);
            Assert.Equal("Bearer token-1", request.Headers["Authorization"]);
            // A SessionId is set, yet this path sends only the bearer header and no sp_session
            // parameter.
            Assert.Null(request.QueryString["sp_session"]);
            Assert.Equal("Car", response.Data.Elements.Single().Name);
        }

        [Fact]
        public void AuthenticationWithoutTokenKeepsTheEarlierTokenAndUser()
        {
            _fixture.Answer(200, "{}");
            var provider = new AuthorizationVALNOZOContentProvider();

            provider.Authenticate("sp-1", "token-1", "user-1", "org-1");
            // With a null token, the second call keeps token-1 and even user-1 despite passing
            // user-2. OrgId still ends up null because the org argument is left out.
            provider.Authenticate("sp-2", null, "user-2");

            Assert.Equal("sp-2", Session.Instance.SessionId);
            Assert.Equal("token-1", Session.Instance.AccessToken);
            Assert.Equal("user-1", Session.Instance.UserId);
            Assert.Null(Session.Instance.OrgId);
        }
    }
}
