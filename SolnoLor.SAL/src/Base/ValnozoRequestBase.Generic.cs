/*
 * Typed request base that skips cookies for authentication. When the session's access token is
 * non-blank, it installs a BearerAuthenticator on the client, which sends the token as a bearer
 * header.
 */
using RestSharp.Portable;
using SolnoLor.SAL.Security;

namespace SolnoLor.SAL.Requests.Base
{
	public abstract class ValnozoRequestBase<TReturnType> : RequestBase<TReturnType>
	{
		protected override void SetAuthenticationCookie(RestRequest request)
		{
			if (!string.IsNullOrWhiteSpace(Session.Instance.AccessToken))
			{
				SetBearerAuthorization(Session.Instance.AccessToken);
			}
		}

		public void SetBearerAuthorization(string accesToken)
		{
			Client.Authenticator = new BearerAuthenticator();
		}
	}
}
