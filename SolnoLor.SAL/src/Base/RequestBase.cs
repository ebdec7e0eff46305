/*
 * Base of concrete requests: the constructor builds one RestRequest with device headers and one
 * RestClient, and Execute adds the caller's parameters and session values, sends through the
 * auth-checking path, then copies cookies and the server clock offset into the shared Session.
 * Exceptions from sending are turned into an Error on the returned BaseServiceResponse, mostly by
 * lookup in the HttpErrors table, instead of propagating. The same Request object is reused across
 * calls, which is why the session parameters are removed before they are added again.
 */
namespace SolnoLor.SAL.Requests.Base
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net;
	using System.Net.Http;
	using System.Reflection;
	using System.Text.RegularExpressions;
	using System.Threading.Tasks;

	using MvvmCross.Platform;
	using MvvmCross.Plugins.Network.Reachability;

	using RestSharp.Portable;
	using RestSharp.Portable.Deserializers;

	using SolnoLor.Common.Services;
	using SolnoLor.Entities;
	using SolnoLor.Entities.Base;
	using SolnoLor.SAL.Security;
	using SolnoLor.SAL.Serializer;
	using SolnoLor.Utilities;
	using SolnoLor.Utilities.TargetPlatform;

	using Constants = SolnoLor.SAL.Security.Constants;
	using Session = SolnoLor.SAL.Security.Session;

	public abstract class RequestBase:RequestAuthBase, IRequest
	{
		public new abstract string Resource { get; }
		public abstract string Url { get; }
		public abstract HttpMethod Method { get; }

		protected RequestBase()
		{
			// SetupRequest reads the virtual Resource, Method and Timeout while the base
			// constructor runs, so their overrides must not depend on state set in derived
			// constructors.
			Request = SetupRequest();
			Client = SetupClient();
		}

		protected virtual bool PreventCache => false;
		/// <summary>
		/// Read once, in SetupRequest, at construction; null leaves the library's default timeout.
		/// </summary>
		protected virtual TimeSpan? Timeout => null;

		public virtual async Task<BaseServiceResponse> Execute(params Parameter[] parameters)
		{
			var result = new BaseServiceResponse();

			try
			{
				PrepareRequest(parameters);
				InsertNullBodyIntoPostRequest();
				Client.BaseUrl = new Uri(Url);
				IRestResponse response = await ExecuteWithAuthCheck(Request, Client);

				// The status is turned into text for the prefix check and table lookup; for
				// example, 503 gives "503", which starts with "5" and takes the "503" entry if
				// present, otherwise the "400" entry.
				string code = ((int)response.StatusCode).ToString();
				// When the client does not ignore status codes, failing statuses arrive as
				// HttpRequestException and are handled below.
				if (Client.IgnoreResponseStatusCode)
				{
					// Only 4xx and 5xx count as errors; 2xx and 304 do not.
					if (code.StartsWith("4") || code.StartsWith("5"))
					{
						result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors.ContainsKey(code) ? global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors[code] : global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["400"];
						// A copy of the table entry takes the code, so the shared entry stays as it is.
						result.Error = new Error { Code = code, Title = result.Error.Title, Message = result.Error.Message };
					}
				}

				// Cookies, the clock offset and the body are read only when a response arrived;
				// the catch paths skip them.
				GetJSession(response);
				GetDateDiff(response);
				LogBody(response);
			}
			catch (NullHandlerException ex)
			{
				LogError(ex);
				// A reachable external host is taken to mean the network works, giving the "404"
				// entry; otherwise the "1001" entry is used.
				if (Mvx.Resolve<IMvxReachability>().IsHostReachable("https://ya.ru/"))
				{
					result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["404"];
				}
				else
				{
					result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["1001"];
				}
			}
			catch (TaskCanceledException ex)
			{
				LogError(ex);
				result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["504"];
			}
			catch (HttpRequestException ex)
			{
				LogError(ex);

				// The first table key found anywhere in the message decides the error, so when
				// several keys match, the table's enumeration order decides; "401 Unauthorized"
				// from ExecuteWithAuthCheck matches "401".
				foreach (KeyValuePair<string, Error> httpError in global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors)
				{
					if (ex.Message.Contains(httpError.Key))
					{
						if((httpError.Key == "401") && (Session.Instance.AccessToken != null))
						{
							// A 401 while an access token is held marks the session as revoked.
							Session.Instance.IsRevoke = true;
						}

						result.Error = httpError.Value;

						return result;
					}
				}

				// No table key appears in the message, so the raw message is kept under code "1".
				result.Error = new Error { Code = "1", Message = ex.Message };
			}
			catch (WebException ex)
			{
				LogError(ex);

				if (ex.Message.Contains("NameResolutionFailure"))
				{
					result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["1001"];
				}
				else
				{
					result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["400"];
				}
			}
			catch (Exception ex)
			{
				LogError(ex);
				if (Mvx.Resolve<IMvxReachability>().IsHostReachable("https://ya.ru/"))
				{
					result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["404"];
				}
				else
				{
					result.Error = global::SolnoLor.SAL.Security.Constants.RequestErrors.HttpErrors["1001"];
				}
			}

			return result;
		}     

		protected void InsertNullBodyIntoPostRequest()
		{
			// Only iOS POST requests without any body parameter get a placeholder body; once added
			// it counts as a body, so later calls on the same Request do not add another.
			if ((Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS) && (Request.Method == HttpMethod.Post))
			{
				if (Request.Parameters.All(x => x.Type != ParameterType.RequestBody))
				{
					Request.AddParameter("FakeRequestBodyParameter", ParameterType.RequestBody);
				}
			}
		}

		private RestRequest SetupRequest()
		{
			var request = new RestRequest(Resource, Method);

			if (Timeout.HasValue)
			{
				request.Timeout = Timeout;
			}

			request.AddHeader("X-MobileSessionId", Session.Instance.MobileSessionId);
			request.AddHeader("mobVersion", $"{Mvx.Resolve<ITargetPlatform>().OsName}_{GetType().GetTypeInfo().Assembly.GetName().Version}");
			request.AddParameter("usi", Mvx.Resolve<IDeviceService>().AdvertisingId, ParameterType.QueryString);

			return request;
		}

		/// <summary>
		/// Example: a Set-Cookie value "JSESSIONID=abc; Path=/" stores "abc"; the value must be
		/// followed by a semicolon to match, while an NSC_ value runs up to a semicolon or the end.
		/// A later cookie overwrites what an earlier one stored.
		/// </summary>
		protected void GetJSession(IRestResponse result)
		{
			if (result.Headers != null)
			{
				IEnumerable<string> cookies = result.Headers.Where(x => x.Key.ToLower() == "set-cookie").SelectMany(x => x.Value);
				var jsessionRegex = new Regex("JSESSIONID=(?<jsessionValue>[^;]*);", RegexOptions.IgnoreCase);
				var nscRegex = new Regex("(?<nscname>NSC_\\w+)=(?<nscvalue>[^;]*)");
				foreach (string cookie in cookies)
				{
					if (!string.IsNullOrWhiteSpace(cookie))
					{
						Match jsessionMatch = jsessionRegex.Match(cookie);
						if (jsessionMatch.Success)
						{
							Session.Instance.JSessionId = jsessionMatch.Groups["jsessionValue"].Value;
						}

						Match nscMatch = nscRegex.Match(cookie);
						if (nscMatch.Success)
						{
							Session.Instance.NscName = nscMatch.Groups["nscname"].Value;
							Session.Instance.NscValue = nscMatch.Groups["nscvalue"].Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores local UTC time minus server time, so a local clock ahead gives a positive offset;
		/// local 12:00:05 against a header of 12:00:00 gives 5 seconds. If several values parse,
		/// the last one wins.
		/// </summary>
		protected  void GetDateDiff(IRestResponse result)
		{
			if (result.Headers != null)
			{
				if (result.Headers.Any(x => x.Key?.ToLower() == "date"))
				{
					var dateHeader = result.Headers.FirstOrDefault(x => x.Key.ToLower() == "date");
					foreach (string respHeader in dateHeader.Value)
					{
						if (DateTime.TryParse(respHeader, out DateTime headerData))
						{
							Session.Instance.ServerTimeDiff = DateTime.Now.ToUniversalTime() - headerData.ToUniversalTime();
						}
					}
				}
			}
		}

		/// <summary>
		/// Caller parameters are added as given, while JSESSIONID, the NSC cookie and sp_session
		/// are removed before being re-added, so each of those appears once per request.
		/// </summary>
		protected virtual void PrepareRequest(params Parameter[] parameters)
		{
			foreach (Parameter parameter in parameters)
			{
				Request.AddParameter(parameter);
			}

			SetJSession();

			if (IsAuthorizationRequired)
			{
				SetAuthenticationCookie(Request);
			}
		}

		/// <summary>
		/// Sends the values that GetJSession captured from earlier Set-Cookie headers back as
		/// query-string parameters; the NSC pair is sent only when both name and value are present.
		/// </summary>
		private void SetJSession()
		{
			if (!string.IsNullOrWhiteSpace(Session.Instance.JSessionId))
			{
				var jsession = Request.Parameters.FirstOrDefault(x => x.Name == "JSESSIONID");
				if (jsession != null)
				{
					Request.Parameters.Remove(jsession);
				}
				Request.AddParameter("JSESSIONID", Session.Instance.JSessionId, ParameterType.QueryString);
			}

			if (!string.IsNullOrWhiteSpace(Session.Instance.NscName) && !string.IsNullOrWhiteSpace(Session.Instance.NscValue))
			{
				var nsc = Request.Parameters.FirstOrDefault(x => x.Name == Session.Instance.NscName);
				if (nsc != null)
				{
					Request.Parameters.Remove(nsc);
				}
				Request.AddParameter(Session.Instance.NscName, Session.Instance.NscValue, ParameterType.QueryString);
			}
		}

		protected static void LogError(Exception ex)
		{

		}

		protected static void LogBody(IRestResponse result)
		{

		}
	}
}
