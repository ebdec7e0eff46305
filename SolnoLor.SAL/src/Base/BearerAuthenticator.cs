/*
 * Puts the session's current access token into an HTTP Authorization header as a bearer token. It
 * does this both before a request is sent and after a failed response, so each pass reads whatever
 * token the session holds at that moment.
 */
using RestSharp.Portable;
using RestSharp.Portable.Authenticators;
using SolnoLor.SAL.Security;
using System.Linq;

namespace SolnoLor.SAL.Requests.Base
{
	class BearerAuthenticator : IAuthenticator, IRoundTripAuthenticator
	{
		public void Authenticate(IRestClient client, IRestRequest request)
		{
			// Any earlier Authorization parameter is removed first, so a request that is
			// authenticated twice still carries exactly one such header.
			var oldToken = request.Parameters.FirstOrDefault(x => x.Name == "Authorization");

			if (oldToken != null)
			{
				request.Parameters.Remove(oldToken);
			}

			request.AddParameter("Authorization", $"Bearer {Session.Instance.AccessToken}", ParameterType.HttpHeader);
		}

		public void AuthenticationFailed(IRestClient client, IRestRequest request, IRestResponse response)
		{
			var oldToken = request.Parameters.FirstOrDefault(x => x.Name == "Authorization");
			if (oldToken != null)
			{
				request.Parameters.Remove(oldToken);
			}

			request.AddParameter("Authorization", $"Bearer {Session.Instance.AccessToken}", ParameterType.HttpHeader);
		}
	}
}
