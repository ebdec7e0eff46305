/*
 * Runs a request through RestSharp and turns every outcome, thrown exceptions included, into a
 * BaseServiceResponse whose Error holds an entry from Constants.RequestErrors.HttpErrors. Execute
 * prepares the request, sets the client base URL and sends it. It then maps errors in a fixed
 * order where later steps overwrite earlier ones: the body error or the status class first, then
 * the known-code message or HandleError, then the quiz/orders status rule, and last the 204 rule.
 * The small bases at the end fix only the HTTP method and an empty Resource, and concrete requests
 * supply Url.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Network.Reachability;
using Newtonsoft.Json;
using RestSharp.Portable;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Extensions;
using SolnoLor.SAL.Factory;
using SolnoLor.SAL.Providers;
using SolnoLor.SAL.Security;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using HttpStatusCode = System.Net.HttpStatusCode;
namespace SolnoLor.SAL.Requests.Base
{
    public abstract class
        RequestBase<TReturnType> : RequestBase, IRequest<TReturnType>
    {
        public virtual async Task<BaseServiceResponse<TReturnType>> Execute(params Parameter[] parameters)
        {
            // Passes isFromCacheOnly as false, so the plain overload never limits itself to the
            // cache.
            return await Execute(false, parameters);
        }
        public virtual async Task<BaseServiceResponse<TReturnType>> Execute(bool isFromCacheOnly, params Parameter[] parameters)
        {
            var response = new BaseServiceResponse<TReturnType>();
            StringBuilder stringBuilder = null;
            try
            {
                // Both steps must run before the token-endpoint branch below reads the request
                // body.
                PrepareRequest(parameters);
                InsertNullBodyIntoPostRequest();
                Client.BaseUrl = new Uri(Url);
                // For the token endpoint, this records the base URI, the content headers and the
                // body so the HttpRequestException handler can send them in a metrics event. For
                // any other URL, stringBuilder stays null.
                if (Url.EndsWith("/aas/oauth2/te", StringComparison.CurrentCultureIgnoreCase))
                {
                    stringBuilder = new StringBuilder();
                    stringBuilder.Append(string.Format("\n\rBaseRequestUri: {0}\n\r", Client.BaseUrl));
                    var content = Request.GetContent();
                    if (content != null)
                    {
                        stringBuilder.Append(string.Format("{0}\n\r", content.Headers));
                        var bodyStr = await content.ReadAsStringAsync();
                        stringBuilder.Append(string.Format("RequestBody: {0}\n\r", bodyStr));
                    }
                }
                var restResponse = await ExecuteWithAuthCheck<TReturnType>(Request, Client, isFromCacheOnly);
                // GetJSession, GetDateDiff and LogBody run on every response that comes back,
                // before any error mapping.
                GetJSession(restResponse);
                GetDateDiff(restResponse);
                LogBody(restResponse);
                if (restResponse.Data is BaseResponse)
                {
                    // When IgnoreResponseStatusCode is set, a 400, 404 or 500 (or a 403 from
                    // RequestUrls.Geps.RegisterUserRuMail) keeps only the numeric code from a body
                    // that implements IErrorCode. The server's message is not copied, and a body
                    // without IErrorCode leaves Error unset.
                    if (Client.IgnoreResponseStatusCode && ((restResponse.StatusCode == HttpStatusCode.BadRequest
                            || restResponse.StatusCode == HttpStatusCode.NotFound
                            || restResponse.StatusCode == HttpStatusCode.InternalServerError
                            || (restResponse.StatusCode == HttpStatusCode.Forbidden && Client.BaseUrl != null && Client.BaseUrl.ToString() == RequestUrls.Geps.RegisterUserRuMail))))
                    {
                        if (restResponse.Data is IErrorCode)
                        {
                            response.Error = new Error()
                            {
                                Code = (restResponse.Data as IErrorCode).Code
                            };

                        }
                    }
                    else
                    {
                        // Otherwise the body's own Error is used, and any 4xx or 5xx status then
                        // replaces it. For example, a 503 becomes the "404" entry when the
                        // external probe host answers and the "1001" entry when it does not.
                        response.Error = ((restResponse.Data as BaseResponse)).Error;
                        if (((int)restResponse?.StatusCode).ToString()?.StartsWith("4") == true ||
                            ((int)restResponse?.StatusCode).ToString()?.StartsWith("5") == true)
                        {
                            if (Mvx.Resolve<IMvxReachability>().IsHostReachable("https://ya.ru/"))
                            {
                                response.Error = Constants.RequestErrors.HttpErrors["404"];
                            }
                            else
                            {
                                response.Error = Constants.RequestErrors.HttpErrors["1001"];
                            }
                        }
                    }
                }
                    // Data is copied on every path, whether or not the body is a BaseResponse.
                    response.Data = restResponse.Data;

                // Known codes keep their Error object but take the helper's message. Any other
                // error is replaced by HandleError, which by default returns the "400" entry and
                // can be overridden by subclasses.
                if (response.HasError)
                {
                    if (ValnozoErrorHelper.IsKnownError(response.Error.Code))
                        response.Error.ReplaceErrorMessage(ValnozoErrorHelper.GetErrorByCode(response.Error.Code));
                    else
                        response.Error = HandleError(response.Error);
                }

                if (restResponse.StatusCode != HttpStatusCode.OK && Client.BaseUrl!=null)
                {
                    // For quiz and orders URLs, a non-200 status replaces any earlier error,
                    // falling back to the "400" entry for unmapped codes. A copy of the entry
                    // then takes the raw status as its Code.
                    if (Client.BaseUrl.ToString() == RequestUrls.Quiz.BaseQuiz || Client.BaseUrl.ToString() == RequestUrls.Orders.ApiLkV1Orders)
                    {
                        // Example: a 418 from the quiz URL has no table entry, so Title and
                        // Message come from the "400" entry and Code becomes "418".
                        var statusCode = ((int)restResponse.StatusCode).ToString();
                        response.Error = Constants.RequestErrors.HttpErrors.ContainsKey(statusCode)
                            ? Constants.RequestErrors.HttpErrors[statusCode]
                            : Constants.RequestErrors.HttpErrors["400"];
                        // The shared table entry stays as it is; the response gets its own Error.
                        response.Error = new Error { Code = statusCode, Title = response.Error.Title, Message = response.Error.Message };
                    }
                }
                // Runs last, so an empty 204 reply ends with only Code "204", overwriting any
                // error set above.
                if (restResponse.Data == null && (int)restResponse.StatusCode == 204)
                {
                    response.Error = new Error { Code = ((int)HttpStatusCode.NoContent).ToString() };
                }
                return response;
            }
            catch (NullHandlerException nullHandlerException)
            {
                // Probes a fixed external host to choose between the "404" entry (host answers)
                // and the "1001" entry (host unreachable). The final generic catch uses the same
                // rule.
                LogError(nullHandlerException);
                if(Mvx.Resolve<IMvxReachability>().IsHostReachable("https://ya.ru/"))
                {
                    response.Error=Constants.RequestErrors.HttpErrors["404"];
                }
                else
                {
                    response.Error =  Constants.RequestErrors.HttpErrors["1001"];
                }
            }
            catch (TaskCanceledException taskCanceledException)
            {
                LogError(taskCanceledException);
                // HttpClient reports a timeout as TaskCanceledException, so a timeout maps to the
                // "504" entry.
                response.Error = Constants.RequestErrors.HttpErrors["504"];
            }
            catch (HttpRequestException e)
            {
                if (Url.EndsWith("/aas/oauth2/te"))
                {
                    var error = e.Message;
                    // stringBuilder is still null when the failure happened before it was created,
                    // hence the empty-string fallback.
                    var message = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(new { request = stringBuilder?.ToString() ?? "", error });
                    Mvx.Resolve<IMetrica>().ReportEvent("VALNOZO_OAUTH_400_ERROR", message);
                }
                LogError(e);
                // The first table key found inside the exception message decides the result. For
                // example, a message containing "401" returns that entry, and if an access token
                // exists it also sets IsRevoke on the session. With no match, the "400" entry is
                // used.
                foreach (var error in Constants.RequestErrors.HttpErrors)
                {
                    if (e.Message.Contains(error.Key))
                    {
                        if (error.Key == "401" && Session.Instance.AccessToken!=null)
                        {
                            Session.Instance.IsRevoke = true;
                        }
                        response.Error = error.Value;
                        return response;
                    }
                }
                response.Error = Constants.RequestErrors.HttpErrors["400"];
            }
            catch (WebException e)
            {
                LogError(e);
                // A name-resolution failure maps to the same "1001" entry used when the probe host
                // is unreachable; any other web error maps to "400".
                if (e.Message.Contains("NameResolutionFailure"))
                {
                    response.Error = Constants.RequestErrors.HttpErrors["1001"];
                }
                else
                {
                    response.Error = Constants.RequestErrors.HttpErrors["400"];
                }

            }
            catch (Exception exception)
            {
                LogError(exception);
                if(Mvx.Resolve<IMvxReachability>().IsHostReachable("https://ya.ru/"))
                {
                    response.Error=Constants.RequestErrors.HttpErrors["404"];
                    
                }
                else
                {
                    response.Error =  Constants.RequestErrors.HttpErrors["1001"];
                }
            }
            // Reached only from catch blocks that did not return, because the success path returns
            // inside try.
            return response;
        }

        /// <summary>
        /// Default mapping for error codes that ValnozoErrorHelper does not know; the incoming
        /// error is ignored and the "400" entry is returned.
        /// </summary>
        protected virtual Error HandleError(Error error)
        {
            return Constants.RequestErrors.HttpErrors["400"];
        }
    }

    /// <summary>
    /// Each of the bases below fixes only the HTTP method and an empty Resource.
    /// </summary>
    public abstract class GetRequestBase<TReturnType> : RequestBase<TReturnType>
    {
        public override HttpMethod Method
        {
            get { return HttpMethod.Get; }
        }

        public override string Resource
        {
            get { return string.Empty; }
        }
    }

    public abstract class PostRequestBase<TReturnType> : RequestBase<TReturnType>
    {
        public override HttpMethod Method
        {
            get { return HttpMethod.Post; }
        }

        public override string Resource
        {
            get { return string.Empty; }
        }
    }

    /// <summary>
    /// The non-generic variants extend RequestBase directly and carry no response type.
    /// </summary>
    public abstract class PostRequestBase : RequestBase
    {
        public override HttpMethod Method
        {
            get { return HttpMethod.Post; }
        }

        public override string Resource
        {
            get { return string.Empty; }
        }
    }

    /// <summary>
    /// Resource is empty unless a subclass overrides it, as CheckDisclaimerSubscriptionRequest
    /// does.
    /// </summary>
    public abstract class GetRequestBase : RequestBase
    {
        public override HttpMethod Method
        {
            get { return HttpMethod.Get; }
        }

        public override string Resource
        {
            get { return string.Empty; }
        }
    }

    public abstract class PutRequestBase<TReturnType> : RequestBase<TReturnType>
    {
        public override HttpMethod Method
        {
            get { return HttpMethod.Put; }
        }

        public override string Resource
        {
            get { return string.Empty; }
        }
    }
}
