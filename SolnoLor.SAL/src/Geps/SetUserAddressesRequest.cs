/*
 * POST that sets the user's addresses and is deserialized into RegisterGepsUserResponse.
 */
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using RestSharp.Portable.Deserializers;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
	public class SetUserAddressesRequest : PostRequestBase<RegisterGepsUserResponse>
	{
		public SetUserAddressesRequest()
		{
			// The client ignores the status code, and a JsonDeserializer serves the wildcard type,
			// so error bodies are still read as JSON.
			Client.IgnoreResponseStatusCode = true;
			Client.AddHandler("*", new JsonDeserializer());
		}
		public override string Url => RequestUrls.Geps.SetAddresses;
	}
}
