/*
 * Sends requests and retries once after refreshing the session when authorisation is rejected.
 * Each ExecuteWithAuthCheck overload calls its AuthCheck, which turns a 401 HttpRequestException
 * into an AuthFailed flag instead of an exception; the typed AuthCheck also sets the flag for a
 * BaseResponse body with error code "6" or a 401 status. On a failure, when authorisation is
 * required, tokens are refreshed through IRefreshSessionProvider, a new client replaces the shared
 * Client, sp_session is reset from Session and the request is sent again. A failed refresh or a
 * second rejection throws "401 Unauthorized".
 */
namespace SolnoLor.SAL.Requests.Base
{
	using System;
	using System.Linq;
	using System.Net.Http;
	using System.Threading.Tasks;

	using MvvmCross.Platform;
	using MvvmCross.Platform.Platform;

	using RestSharp.Portable;
	using RestSharp.Portable.Deserializers;

	using SolnoLor.Entities;
	using SolnoLor.Entities.Base;
	using SolnoLor.SAL.Providers;
	using SolnoLor.SAL.Security;
	using SolnoLor.SAL.Serializer;
	using SolnoLor.Utilities;

	public abstract class RequestAuthBase : RequestCachedBase
	{
		/// <summary>
		/// Carries a response with a flag for an authorisation rejection, so callers can refresh
		/// and retry instead of catching the exception.
		/// </summary>
		class CheckExecuteResponse
		{
			public IRestResponse Response { get; set; }
			public Boolean AuthFailed { get; set; }
		}


		class CheckExecuteResponse<T>
		{
			public IRestResponse<T> Response { get; set; }
			public Boolean AuthFailed { get; set; }
		}

		/// <summary>
		/// Replaced by ExecuteWithAuthCheck after a successful token refresh, so later calls on
		/// this request use the rebuilt client.
		/// </summary>
		protected RestSharp.Portable.RestClient Client { get; set; }
		protected RestSharp.Portable.RestRequest Request { get; set; }
		/// <summary>
		/// Derived requests return false to skip both the sp_session parameter and the
		/// refresh-and-retry on a rejection.
		/// </summary>
		protected virtual bool IsAuthorizationRequired => true;

		protected virtual void SetAuthenticationCookie(RestRequest request)
		{
			if (!string.IsNullOrWhiteSpace(Session.Instance.SessionId))
			{
				Mvx.Trace(MvxTraceLevel.Diagnostic, "AddCookie:sp_session");

				// Any earlier sp_session entry is removed first, so a retry after a refresh sends
				// only the new session id.
				var auth = request.Parameters.FirstOrDefault(x => x.Name == "sp_session");
				if (auth != null)
				{
					request.Parameters.Remove(auth);
				}
				request.AddParameter("sp_session", Session.Instance.SessionId, ParameterType.QueryString);
			}
			else if (Session.Instance.NeedClearSession)
			{
				// With no session id and the session marked for clearing, the request is aborted;
				// RequestBase.Execute maps this exception to its "504" error entry.
				throw new TaskCanceledException();
			}
		}


		/// <summary>
		/// Called at construction and again after each successful token refresh, so the original
		/// and the rebuilt client use the same factory and zip handler.
		/// </summary>
		protected RestSharp.Portable.RestClient SetupClient()
		{
			var client = new RestSharp.Portable.RestClient
				{
					HttpClientFactory = Mvx.Resolve<IHttpClientFactory>()
				};
			client.AddHandler("application/zip", new BytesDeserializer());
			return client;
		}

		protected async Task<IRestResponse> ExecuteWithAuthCheck(RestRequest request, RestSharp.Portable.RestClient client)
		{
			CheckExecuteResponse checkResult = await AuthCheck(request, client);
			if (checkResult.AuthFailed && IsAuthorizationRequired)
			{
				if (await Mvx.Resolve<IRefreshSessionProvider>().RefreshTokens())
				{
					// The rebuilt client has no base address of its own, so the old one is copied
					// over before the retry.
					Uri baseUrl = client.BaseUrl;
					client = SetupClient();
					client.BaseUrl = baseUrl;
					Client = client;
					SetAuthenticationCookie(request);

					checkResult = await AuthCheck(request, client);
					if (!checkResult.AuthFailed)
					{
						return checkResult.Response;
					}
				}
				// Reached when the refresh fails or the retried call is still rejected; the "401"
				// in the message lets RequestBase.Execute pick its matching error entry.
				throw new HttpRequestException("401 Unauthorized");
			}


			return checkResult.Response;
		}

		/// <summary>
		/// Same flow as the untyped overload, but both attempts go through AuthCheck&lt;T&gt; with
		/// the same isFromCacheOnly value.
		/// </summary>
		protected async Task<IRestResponse<T>> ExecuteWithAuthCheck<T>(RestRequest request, RestSharp.Portable.RestClient client, Boolean isFromCacheOnly = false)
		{
			CheckExecuteResponse<T> checkResult = await AuthCheck<T>(request, client, isFromCacheOnly);
			if (checkResult.AuthFailed && IsAuthorizationRequired)
			{
				if (await Mvx.Resolve<IRefreshSessionProvider>().RefreshTokens())
				{
					Uri baseUrl = client.BaseUrl;
					client = SetupClient();
					client.BaseUrl = baseUrl;
					Client = client;
					SetAuthenticationCookie(request);

					checkResult = await AuthCheck<T>(request, client, isFromCacheOnly);
					if (!checkResult.AuthFailed)
					{
						return checkResult.Response;
					}
				}
				throw new HttpRequestException("401 Unauthorized");
			}


			return checkResult.Response;
		}

		private async Task<CheckExecuteResponse> AuthCheck(RestRequest request, RestSharp.Portable.RestClient client)
		{
			// A blank response is kept as the fallback when a 401 is caught, so callers get a
			// non-null Response alongside the flag.
			var resp = new CheckExecuteResponse { Response = new RestSharp.Portable.RestResponse(client, request) };
			try
			{
				resp.Response = await client.Execute(request);
			}
			catch (HttpRequestException ex)
			{
				// Only a message containing "401" counts as an auth failure; any other HTTP error
				// goes to the caller.
				if (ex.Message.Contains("401"))
				{
					resp.AuthFailed = true;
				}
				else
				{
					throw ex;
				}
			}

			return resp;
		}

		private async Task<CheckExecuteResponse<T>> AuthCheck<T>(RestRequest request, RestSharp.Portable.RestClient client, Boolean isFromCacheOnly = false)
		{
			var resp = new CheckExecuteResponse<T> { Response = new RestSharp.Portable.RestResponse<T>(client, request) };
			try
			{
				// Typed calls go through the inherited ExecuteCached, which receives
				// isFromCacheOnly unchanged.
				resp.Response = await ExecuteCached<T>(request, client, isFromCacheOnly);

				if (resp.Response.Data is BaseResponse)
				{
					// A rejection can arrive inside a normal response, so the body's error code
					// and the status are checked even when no exception was thrown.
					if (((resp.Response.Data as BaseResponse).Error?.Code == "6") || (resp.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized))
					{
						resp.AuthFailed = true;
					}
				}
			}
			catch (HttpRequestException ex)
			{
				// A 401 while the client points at the CreateSessionV2 address is rethrown rather
				// than flagged, so a failing session creation never leads into a refresh and
				// retry.
				if (ex.Message.Contains("401") && client.BaseUrl.ToString() != RequestUrls.Valnozo.CreateSessionV2)
				{
					resp.AuthFailed = true;
				}
				else
				{
					throw ex;
				}
			}

			return resp;
		}
	}
}
