/*
 * Expands a short link by asking the base service for its target as text. It returns the decoded
 * body, or an empty string when the call does not succeed.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.Utilities;

namespace SolnoLor.ContentProviders.Utility
{
	public class UtilityContentProvider : IUtilityContentProvider
    {
		public async Task<string> GetFullLinkByShort (string shrt)
		{
			// new Uri requires an absolute URI and throws UriFormatException otherwise. Only the
			// path and query are kept; the host is replaced by RequestUrls.BaseGuUrl.
			var uri = new Uri (shrt);

			var client = new RestClient (RequestUrls.BaseGuUrl);
			var request = new RestRequest (uri.PathAndQuery);

			request.AddParameter (new Parameter { Type = ParameterType.GetOrPost, Name = "resultAsText", Value = "Y" });

			client.IgnoreResponseStatusCode = true;

			var response = await client.Execute (request);

			// Any status other than OK, or a missing body, gives String.Empty; the body is
			// otherwise decoded as UTF-8.
			if (response.StatusCode == HttpStatusCode.OK && response.RawBytes != null)
			{
				return Encoding.UTF8.GetString (response.RawBytes, 0, response.RawBytes.Length);
			}

			return String.Empty;
		}
	}
}
