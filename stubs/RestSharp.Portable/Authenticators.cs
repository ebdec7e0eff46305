// Stand-in for RestSharp.Portable (working replacement): authenticator contracts called by RestClient.
namespace RestSharp.Portable.Authenticators
{
    /// <summary>
    /// Called by the client before each request is sent.
    /// </summary>
    public interface IAuthenticator
    {
        void Authenticate(IRestClient client, IRestRequest request);
    }

    /// <summary>
    /// Told by the client when a response comes back 401 Unauthorized.
    /// </summary>
    public interface IRoundTripAuthenticator
    {
        void AuthenticationFailed(IRestClient client, IRestRequest request, IRestResponse response);
    }
}
