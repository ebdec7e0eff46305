/*
 * Stores session details that the caller already holds on the shared Session singleton; despite
 * the Request suffix it makes no network call.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class SessionBasedAuthenticationRequest
    {
        public void Execute(string sessionId, string accessToken, string userId, string orgId = null)
        {
            var session = Session.Instance;
            session.SessionId = sessionId;
            session.OrgId = orgId;
            // SessionId and OrgId are overwritten even with null, and NeedClearSession is reset to
            // false on every call.
            session.NeedClearSession = false;

            // A blank or null access token leaves the previously stored token in place.
            if (!string.IsNullOrWhiteSpace(accessToken))
                session.AccessToken = accessToken;

            if (!string.IsNullOrWhiteSpace(accessToken))
                session.UserId = userId;
        }
    }
}
