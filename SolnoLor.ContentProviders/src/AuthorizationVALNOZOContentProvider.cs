/*
 * Runs the device sign-in flow against an authorization server and a backend. A signing request
 * returns a state, secret and timestamp. These are either built into a browser link or paired with
 * a fat-code obtained by PIN, and then traded for tokens through an OAuth-style request. The
 * tokens are saved to the backend, which answers with a session id, and Authenticate runs a
 * session-based request with it. The link path needs GetAuthorizationUrl, then
 * PreAuthorizeWithUrl, then PostAuthorizeWithUrl in that order, because the signing result is kept
 * in a field between those calls; the PIN path does every step inside the public Authorize.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RestSharp.Portable;
using MvvmCross.Platform;

using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Security;

using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.ContentProviders.Base;
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Security;

namespace SolnoLor.ContentProviders
{
    public class AuthorizationVALNOZOContentProvider : BaseContentProvider, IAuthorizationVALNOZOContentProvider
    {
        /// <summary>
        /// Overwritten by every GetAuthorizationUrl call, even when the signing request fails, in
        /// which case it takes whatever Data the failed response carries; later read by
        /// PreAuthorizeWithUrl, so the latest link request wins.
        /// </summary>
        private AuthorizationVALNOZOResult _valnozoResult;

        private IMetrica _metrica;

        /// <summary>
        /// Resolved from the MvvmCross container on first use and cached, so the metrics service
        /// only has to be registered by the time an empty fat-code is first reported.
        /// </summary>
        private IMetrica Metrica
        {
            get
            {
                return _metrica ?? (_metrica = Mvx.Resolve<IMetrica>());
            }
        }

        /// <summary>
        /// Получаем ссылку для получения fat-кода
        /// </summary>
        /// <param name="deviceIdentificator"> идентификатор экземпляра устройства</param>
        /// <returns> ссылка для получения fat-кода </returns>
        public async Task<BaseServiceResponse<string>> GetAuthorizationUrl(string deviceIdentificator)
        {
            var response = new BaseServiceResponse<string>();

            // A new signing request runs for every link, so each link carries a fresh state,
            // secret and timestamp.
            var authResponse = await Authorize();
            _valnozoResult = authResponse.Data;

            // On failure the error is passed on and Data stays null, but the field was already
            // replaced above.
            if (authResponse.HasError)
            {
                response.Error = authResponse.Error;
                return response;
            }

            // The private overload returns an empty string when the signing data or the device id
            // is null, so a response with no error can still hold an empty link.
            response.Data = GetAuthorizationUrl(_valnozoResult, deviceIdentificator);

            return response;
        }

        /// <summary>
        /// Произвести запрос на создание сессии, если прокинуть аргументы orgId и branchId 
        /// то запроса будет произведен для юр. лица
        /// </summary>
        /// <param name="userOid"> идентификатор пользователя на ЕСИА </param>
        /// <param name="accessToken"> авторизационный токен пользователя </param>
        /// <param name="deviceId"> реальный идентификатор устройства</param>
        /// <param name="deviceName"> имя устройства </param>
        /// <param name="deviceType"> тип устройства </param>
        /// <param name="entToken"> veil на запрос информации о пользователе</param>
        /// <param name="orgId"> идентфикатор организации</param>
        /// <param name="branchId"> идентификатор представителя организации</param>
        /// <returns> объект эсиа-сессии</returns>
        public async Task<BaseServiceResponse<AuthorizationVALNOZOSessionResult>> RefreshToken(string userOid,
                                                                                            string accessToken,
                                                                                            string deviceId,
                                                                                            string deviceName,
                                                                                            string deviceType,
                                                                                            string entToken,
                                                                                            string orgId = null,
                                                                                            string branchId = null)
        {
            // Created before the try so the catch block always has an object to put its error on.
            var sessionResp = new BaseServiceResponse<AuthorizationVALNOZOSessionResult>();

            try
            {
                // GetSessionV2 adds orgId and branchId only when they have a value, so calling
                // without them sends a request with no organisation fields.
                sessionResp = await GetSessionV2(userOid, accessToken, deviceId, deviceName, deviceType, entToken, orgId, branchId);

                // A null response, or one without session data, counts as failure: an error
                // already set by the request is kept as it is, otherwise a generic error with code
                // 400 is built.
                if (sessionResp == null
                    || sessionResp.Data == null)
                {
                    if (sessionResp?.Error == null)
                    {
                        sessionResp = new BaseServiceResponse<AuthorizationVALNOZOSessionResult>();
                        sessionResp.Error = new Error
                        {
                            Code = "400",
                            Title = "Ошибка",
                            Message = "Сервис временно недоступен. Попробуйте позже.",
                        };
                    }

                    return sessionResp;
                }

                // авторизируемся из под сессии
                Authenticate(sessionResp.Data.SessionId, sessionResp.Data.AccessToken, userOid, orgId);
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by Authenticate after a good session, sets
                // the generic error but leaves Data as it was, so callers should test Error before
                // Data.
                sessionResp.Error = new Error
                {
                    Code = "400",
                    Title = "Ошибка",
                    Message = "Сервис временно недоступен. Попробуйте позже.",
                };

                // The exception itself goes only to the trace, and the caller sees just the
                // generic message.
                Mvx.Trace($"{ex.Message} {ex.StackTrace}");

            }

            return sessionResp;
        }

        /// <summary>
        /// Запрос кода повтоного отправления пин-кода
        /// </summary>
        /// <param name="deviceIdentificator"> deviceIdentificator для valnozo-id</param>
        /// <param name="requestId"> код необходимый для запросов </param>
        /// <param name="registrationToken"> код необходимый для запросов </param>
        /// <returns> код для повторного отправления </returns>
        public async Task<BaseServiceResponse<AuthorizationVALNOZOResendPinCodeResult>> ResendPinCode(string deviceIdentificator, string requestId, string registrationToken)
        {
            // Uses the same keys for device instance, request id and registration token as
            // GetFatCode, which later sends them together with the PIN.
            var request = new RepeatCodeRequest();
            var parameters = new JsonParameter();
            parameters.AddEntry(ParameterNames.Valnozo.InstanceId, deviceIdentificator);
		    parameters.AddEntry(ParameterNames.Valnozo.RequestId, requestId);
		    parameters.AddEntry(ParameterNames.Valnozo.RegistrationToken, registrationToken);

            return await request.Execute(parameters);
        }

        /// <summary>
        /// PIN path end to end: fat-code from the PIN, a fresh signing result, token exchange,
        /// saving the tokens, then session authentication. Each step stops the chain on error and
        /// returns that step's error.
        /// </summary>
        public async Task<BaseServiceResponse<AuthorizationVALNOZOOauthResult>> Authorize(string realDeviceId, string deviceIdentificator, string pinCode, string requestId, string registrationToken, string deviceName, string deviceType)
        {          
            var response = new BaseServiceResponse<AuthorizationVALNOZOOauthResult>();

            try
            {
                // Получение данных о регистрации
                var fatCodeResult = await GetFatCode(deviceIdentificator, pinCode, requestId, registrationToken);

                if (fatCodeResult.HasError)
                {
                    response.Error = fatCodeResult.Error;
                    return response;
                }

                // Авторизация и расчет подписи
                var authResult = await Authorize();

                if (authResult.HasError)
                {
                    response.Error = authResult.Error;
                    return response;
                }

                // false selects the fat-code grant, which also sends the device instance, name and
                // type.
                response = await GetTokens(authResult.Data, fatCodeResult.Data.FatCode, false, deviceIdentificator, deviceName, deviceType);

                if (response.HasError)
                {
                    response.Error = response.Error;
                    return response;
                }

                // Сохранение токенов в сессии и учетной записи и также получение sessionId

                var saveTokensResult = await SaveTokens(response.Data, realDeviceId, deviceName, deviceType, deviceIdentificator);

                if (saveTokensResult.HasError)
                {
                    response.Error = saveTokensResult.Error;
                    return response;
                }

                // Авторизируемся из под сессии
                Authenticate(saveTokensResult.Data.SessionId, response.Data.AccessToken, response.Data.Oid, null);
            }
            catch (Exception ex)
            {
                // As in RefreshToken, Data may already hold the exchange result when an exception
                // replaces the error.
                response.Error = new Error
                {
                    Code = "400",
                    Title = "Ошибка",
                    Message = "Сервис временно недоступен. Попробуйте позже.",
                };

                Mvx.Trace($"{ex.Message} {ex.StackTrace}");
            }

            return response;
        }

        /// <summary>
        /// Posts the OAuth result together with the device details; the backend answer supplies the
        /// session id that Authenticate needs.
        /// </summary>
        private async Task<BaseServiceResponse<AuthorizationVALNOZOSessionResult>> SaveTokens(AuthorizationVALNOZOOauthResult oauthResult, string deviceId, string deviceName, string deviceType, string entToken)
        {
            var request = new SaveTokensRequest();
            var parameters = new JsonParameter();
            parameters.AddEntry(ParameterNames.Valnozo.UserId, oauthResult.Oid);
    		parameters.AddEntry(ParameterNames.Valnozo.AccessToken, oauthResult.AccessToken);
    		parameters.AddEntry("refreshToken", oauthResult.RefreshToken);
            parameters.AddEntry("id", deviceId);
		    parameters.AddEntry("name", deviceName);
		    parameters.AddEntry("type", deviceType);
		    // ExpiresIn is forwarded as received from the token exchange, with no conversion.
		    parameters.AddEntry("expires", oauthResult.ExpiresIn);
		    parameters.AddEntry("entToken", entToken);

            return await request.Execute(parameters);
        }

        /// <summary>
        /// Asks the backend for a session from an access token the caller already holds, without a
        /// new token exchange.
        /// </summary>
        private async Task<BaseServiceResponse<AuthorizationVALNOZOSessionResult>> GetSessionV2(string oid,
                                                                                                    string accessToken, 
                                                                                                    string deviceId,
                                                                                                    string deviceName,
                                                                                                    string deviceType,
                                                                                                    string entToken,
                                                                                                    string orgId = null,
                                                                                                    string branchId = null)
        {
            var request = new CreateSessionV2Request();
            var parameters = new JsonParameter();

            parameters.AddEntry(ParameterNames.Valnozo.UserId, oid);
    		parameters.AddEntry(ParameterNames.Valnozo.AccessToken, accessToken);
            parameters.AddEntry("id", deviceId);
		    parameters.AddEntry("name", deviceName);
		    parameters.AddEntry("type", deviceType);
		    parameters.AddEntry("entToken", entToken);

            // Both optional fields are checked with HasValue; orgId goes out under its own name,
            // but branchId is sent under the key branchOid.
            if (orgId.HasValue())
                parameters.AddEntry("orgId", orgId);

            if (branchId.HasValue())
                parameters.AddEntry("branchOid", branchId);

            return await request.Execute(parameters);
        }

        /// <summary>
        /// Takes the fat-code from the redirect URL the browser landed on and trades it for tokens
        /// with the stored signing result. Saving the tokens and authenticating are left to
        /// PostAuthorizeWithUrl.
        /// </summary>
        public async Task<BaseServiceResponse<AuthorizationVALNOZOOauthResult>> PreAuthorizeWithUrl(string urlWithFatCode, string deviceIdentificator, string deviceName, string deviceType)
        {
            Uri.UnescapeDataString(urlWithFatCode);
            string fatCodeValue = "";
            // Keys are matched by substring, so any key containing fat_code counts, and the first
            // such key gives the value.
            var parsed = HttpUtility.ParseQueryString(urlWithFatCode);

            if (parsed != null && parsed.Any(x => x.Key.Contains("fat_code")))
            {
                fatCodeValue = parsed.FirstOrDefault(x => x.Key.Contains("fat_code")).Value;
            }

            // An empty fat-code is reported to metrics together with the URL but does not stop the
            // call; GetTokens still runs with an empty value and the server's answer decides the
            // result.
            if (string.IsNullOrEmpty(fatCodeValue))
            {
                var metricaMessage = "{{ \"fatCodeOutput\"  : \"{0}\", \"originalUrl\" : \"{1}\" }}".F(fatCodeValue, urlWithFatCode);

                Metrica.ReportEvent(CommonMetricaConsts.FatCodeIsEmptyError, metricaMessage);
            }

            // The state, secret and timestamp sent here come from the last GetAuthorizationUrl
            // call. They must be the ones built into the link the user opened. If that call never
            // ran, _valnozoResult is null and GetTokens reads its members.
            return await GetTokens(_valnozoResult, fatCodeValue, false, deviceIdentificator, deviceName, deviceType);
        }

        /// <summary>
        /// Saves the tokens from PreAuthorizeWithUrl and authenticates the session; the
        /// tokenResponse passed in is changed in place and returned.
        /// </summary>
        public async Task<BaseServiceResponse<AuthorizationVALNOZOOauthResult>> PostAuthorizeWithUrl(BaseServiceResponse<AuthorizationVALNOZOOauthResult> tokenResponse, string deviceIdentificator, string deviceName, string deviceType, string entToken)
        {
            // In this path deviceIdentificator is stored as the device id and the caller's
            // entToken is passed through.
            var saveTokensResult = await SaveTokens(tokenResponse.Data, deviceIdentificator, deviceName, deviceType, entToken);

            if (saveTokensResult.HasError)
            {
                tokenResponse.Error = saveTokensResult.Error;
                return tokenResponse;
            }

            // If the backend sends back its own access token, it replaces the one from the
            // exchange, and that token is used for Authenticate and returned to the caller.
            if (saveTokensResult?.Data?.AccessToken.HasValue() == true)
            {
                tokenResponse.Data.AccessToken = saveTokensResult.Data.AccessToken;
            }

            Authenticate(saveTokensResult.Data.SessionId, tokenResponse.Data.AccessToken, tokenResponse.Data.Oid, null);

            return tokenResponse;
        }

        /// <summary>
        /// Runs without awaiting, and the result of Execute is not read here. Only RefreshToken
        /// passes an orgId; both token paths pass null.
        /// </summary>
        public void Authenticate(string sessionId, string accessToken = null, string userId = null, string orgId = null)
        {  
            var authRequest = new SessionBasedAuthenticationRequest();

            authRequest.Execute(sessionId, accessToken, userId, orgId);
        }

        /// <summary>
        /// One method serves two grants. When isNeedRefresh is false, the value is sent as a
        /// fat-code with grant fat_code, plus device instance, name and type. When it is true, the
        /// value is sent as a refresh token with grant refresh_token and the three device fields
        /// are left out. Every caller in this class passes false.
        /// </summary>
        private async Task<BaseServiceResponse<AuthorizationVALNOZOOauthResult>> GetTokens(AuthorizationVALNOZOResult authenticationResult, string fatCodeOrRefreshToken, bool isNeedRefresh, string deviceIdentificator, string deviceName, string deviceType)
        {
            // These stay null unless the fat-code branch fills them; the refresh branch never
            // passes them to Execute.
            Parameter instanceId = null,
                      terminalName = null,
                      terminalType = null;

            var clientId = new Parameter { Name = ParameterNames.Valnozo.Client_id, Value = "YOUR_VALNOZO_CLIENT_ID", Type = ParameterType.GetOrPost };
            var scope = new Parameter { Name = ParameterNames.Valnozo.Scope, Value = RequestUrls.Valnozo.Scope, Type = ParameterType.GetOrPost };
            Parameter bodyParam;
            Parameter grantType;

            if(isNeedRefresh)
            {
                bodyParam = new Parameter { Name = ParameterNames.Valnozo.RefreshToken, Value = fatCodeOrRefreshToken, Type = ParameterType.GetOrPost };
                grantType = new Parameter { Name = ParameterNames.Valnozo.GrantType, Value = "refresh_token", Type = ParameterType.GetOrPost };
            }
            else
            {
                bodyParam = new Parameter { Name = ParameterNames.Valnozo.FatCode, Value = fatCodeOrRefreshToken, Type = ParameterType.GetOrPost };
                grantType = new Parameter { Name = ParameterNames.Valnozo.GrantType, Value = "fat_code", Type = ParameterType.GetOrPost };
            }
            
            var state = new Parameter { Name = ParameterNames.Valnozo.State, Value = authenticationResult.StateMarker, Type = ParameterType.GetOrPost };
            var clientSecret = new Parameter { Name = ParameterNames.Valnozo.Client_secret, Value = authenticationResult.Secret, Type = ParameterType.GetOrPost };
            var timestamp = new Parameter { Name = ParameterNames.Valnozo.Timestamp, Value = authenticationResult.Time, Type = ParameterType.GetOrPost };
            // The token type is fixed to Bearer for both grants.
            var tokenType = new Parameter { Name = ParameterNames.Valnozo.TokenType, Value = "Bearer", Type = ParameterType.GetOrPost };

            if(!isNeedRefresh)
            {
                instanceId = new Parameter { Name = ParameterNames.Valnozo.InstanceId, Value = deviceIdentificator, Type = ParameterType.GetOrPost };
                terminalName = new Parameter { Name = ParameterNames.Valnozo.TerminalName, Value = deviceName, Type = ParameterType.GetOrPost };
                terminalType = new Parameter { Name = ParameterNames.Valnozo.TerminalType, Value = deviceType, Type = ParameterType.GetOrPost };
            }
            
            // The same redirect address as in the link built by GetAuthorizationUrl; it is sent
            // last in both argument lists.
            var redirectUri = new Parameter { Name = ParameterNames.Valnozo.RedirectUri, Value = RequestUrls.RedirectUrl, Type = ParameterType.GetOrPost };

            var request = new OauthRequest();

            if (!isNeedRefresh)
            {
                return await request.Execute(clientId, scope, bodyParam, grantType, state, clientSecret, timestamp, tokenType, instanceId, terminalName, terminalType, redirectUri);
            }
            else
            {
                return await request.Execute(clientId, scope, bodyParam, grantType, state, clientSecret, timestamp, tokenType, redirectUri);
            }           
        }

        /// <summary>
        /// Starts a registration for the device and checks that the answer carries something usable
        /// for the PIN step.
        /// </summary>
        public async Task<BaseServiceResponse<AuthorizationVALNOZORegistrationResult>> Registration(string firstName, string middleName, string lastName, string phoneNumber, string email, string deviceIdentificator)
        {
            var request = new RegistrationRequest();
            var parameters = new JsonParameter();

            parameters.AddEntry(ParameterNames.Valnozo.InstanceId, deviceIdentificator);
            parameters.AddEntry(ParameterNames.Valnozo.FirstName, firstName);

            // A middle name that is empty or only spaces is left out of the request entirely.
            if (!string.IsNullOrWhiteSpace(middleName))
            {
                parameters.AddEntry(ParameterNames.Valnozo.MiddleName, middleName);
            }

            parameters.AddEntry(ParameterNames.Valnozo.LastName, lastName);

            // A non-empty phone number wins over email, and only one contact is ever sent. Because
            // this uses IsNullOrEmpty, a phone of "  " still counts and is sent as the mobile
            // contact, while the email is dropped.
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                parameters.AddEntry(ParameterNames.Valnozo.ContactType, "mobile");
                parameters.AddEntry(ParameterNames.Valnozo.ContactValue, phoneNumber);
            }
            else
            {
                parameters.AddEntry(ParameterNames.Valnozo.ContactType, "email");
                parameters.AddEntry(ParameterNames.Valnozo.ContactValue, email);
            }

            var response = await request.Execute(parameters);

            if (response.HasError)
            {
                return response;
            }

            // Only when both the registration token and the request id are empty is the answer
            // turned into error code 101; if either one is present, the response is returned as
            // is.
            if (string.IsNullOrEmpty(response.Data.RegistrationToken) && string.IsNullOrEmpty(response.Data.RequestId))
            {
                response.Error = new Error
                {
                    Message = @"Ошибка при обращении к серверу авторизации.",
                    Code = "101",
                };

                return response;
            }

            return response;
        }

        /// <summary>
        /// The PIN goes under the ActCode key, alongside the three identifiers from registration.
        /// </summary>
        private async Task<BaseServiceResponse<AuthorizationVALNOZOFatCodeResult>> GetFatCode(string deviceIdentificator, string pinCode, string requestId, string registrationToken)
        {
            var request = new GetFatCodeRequest();
            var parameters = new JsonParameter();
            parameters.AddEntry(ParameterNames.Valnozo.InstanceId, deviceIdentificator);
            parameters.AddEntry(ParameterNames.Valnozo.RequestId, requestId);
            parameters.AddEntry(ParameterNames.Valnozo.RegistrationToken, registrationToken);
            parameters.AddEntry(ParameterNames.Valnozo.ActCode, pinCode);

            return await request.Execute(parameters);
        }

        /// <summary>
        /// The signing request for the fixed scope and client id. Its result supplies the state,
        /// secret and time used by both the link and the token exchange.
        /// </summary>
        private async Task<BaseServiceResponse<AuthorizationVALNOZOResult>> Authorize()
        {
            var request = new SignRequest();
            var parameters = new JsonParameter();
            parameters.AddEntry(ParameterNames.Valnozo.Scope, RequestUrls.Valnozo.Scope);
            parameters.AddEntry(ParameterNames.Valnozo.ClientId, "YOUR_VALNOZO_CLIENT_ID");

            return await request.Execute(parameters);
        }

        /// <summary>
        /// Builds the link as the fat-code base address plus "?" and the key=value pairs joined by
        /// "&amp;", escaping each key and value with Uri.EscapeDataString.
        /// </summary>
        private string GetAuthorizationUrl(AuthorizationVALNOZOResult authenticationResult, string deviceIdentificator)
        {
            if (authenticationResult == null
                || deviceIdentificator == null)
            {
                return "";
            }

            var urlParms = new System.Collections.Generic.Dictionary<string, string>();

            urlParms.Add(ParameterNames.Valnozo.Scope, RequestUrls.Valnozo.Scope);
            urlParms.Add(ParameterNames.Valnozo.ResponseRype, "fat_code");
            urlParms.Add(ParameterNames.Valnozo.AccessType, "offline");
            urlParms.Add(ParameterNames.Valnozo.RedirectUri, RequestUrls.RedirectUrl);
            urlParms.Add(ParameterNames.Valnozo.Client_id, "YOUR_VALNOZO_CLIENT_ID");
            urlParms.Add(ParameterNames.Valnozo.InstanceId, deviceIdentificator);
            // A null Time, StateMarker or Secret makes Uri.EscapeDataString throw
            // ArgumentNullException below, and this method does not catch it.
            urlParms.Add(ParameterNames.Valnozo.Timestamp, authenticationResult.Time);
            urlParms.Add(ParameterNames.Valnozo.State, authenticationResult.StateMarker);
            urlParms.Add(ParameterNames.Valnozo.Client_secret, authenticationResult.Secret);


            var query = new System.Text.StringBuilder(RequestUrls.Valnozo.FatCode + "?");

            foreach (var param in urlParms)
            {
                query = query.AppendFormat("{0}={1}&", Uri.EscapeDataString(param.Key), Uri.EscapeDataString(param.Value));
            }
            // Removes the "&" after the last pair. The dictionary always holds nine entries, so
            // there is always one to drop; for example "…&state=s&client_secret=c&" ends as
            // "…&client_secret=c".
            query.Length -= 1;

            return query.ToString();
        }

        public async Task<BaseServiceResponse<BaseResponse>> PingRequest(string deviceId)
        {
            var request = new PingRequest();
            // The device id is placed into the request path as the deviceId segment rather than
            // sent in the body.
            var para = new Parameter() { Type = ParameterType.UrlSegment, Name = "deviceId", Value = deviceId };

            return await request.Execute(para);
        }

        public async Task<BaseServiceResponse<BaseResponse>> AttachEntRequest(string deviceId)
        {
            var request = new AttachEntRequest();
            // An anonymous object with a single deviceId property is used as the request body.
            var para = new Parameter() { Type = ParameterType.RequestBody, Value = new { deviceId } };

            return await request.Execute(para);
        }

        public async Task<BaseServiceResponse<ValnozoRevokeResult>> RevokeRequest(string deviceId)
        {
            var request = new RevokeRequest();
            // The body reuses the ValnozoRevokeResult type with only DeviceId set.
            var para = new Parameter() { Type = ParameterType.RequestBody, Value = new ValnozoRevokeResult() { DeviceId = deviceId } };
            
            return await request.Execute(para);
        }

        /// <summary>
        /// Not async: the task from Execute is returned directly, so nothing is awaited here.
        /// </summary>
        public Task<BaseServiceResponse<ValnozoSendPushResult>> SendPushRequest(string entToken, string pushToken)
        {
            var request = new SendPushTokenRequest();

            var platform = Mvx.Resolve<ITargetPlatform>().Platform;

            var para = new Parameter(){ Type = ParameterType.RequestBody, Value = new
                {
                    entToken,
                    pushToken,
                    osType = platform == Platform.iOS ? 3 : 1 
                }
            };

            return request.Execute(para);
        }

        public async Task<BaseServiceResponse<AuthmdResult>> AuthmdRequest(string entToken)
        {
            var request = new AuthmdRequest();

            // The body reuses the AuthmdResult type with only EntToken set.
            var para = new Parameter()
            {
                Type = ParameterType.RequestBody,
                Value = new AuthmdResult()
                {
                    EntToken = entToken
                }
            };

            return await request.Execute(para);
        }

        public async Task<BaseServiceResponse<CheckConfirmMobileResult>> CheckConfirmMobileRequest(string mobile)
        {
            var request = new CheckConfirmMobileRequest();

            // The number is placed into the request path as the mobile segment.
            var para = new Parameter()
            {
                Name = "mobile",
                Value = mobile,
                Type = ParameterType.UrlSegment
            };

            return await request.Execute(para);
        }

        public async Task<BaseServiceResponse<DictCountriesResponse>> GetDictCountriesRequest()
        {
            var request = new DictCountriesRequest();
            // The only request here that takes no parameters.
            return await request.Execute();
        }

        public async Task<BaseServiceResponse<GoogleReCaptchaVerifyingResponse>> VerifyGoogleReCaptchaUserRequest(string token)
        {
            var request = new GoogleReCaptchaVerifyingRequest();

            var serverKey = "YOUR_RECAPTCHA_SECRET_KEY";

            var secreatKeyParameter = new Parameter()
            {
                Name = ParameterNames.GoogleReCaptcha.Secret,
                Value = serverKey,
                Type = ParameterType.GetOrPost
            };

            var responseParameter = new Parameter()
            {
                Name = ParameterNames.GoogleReCaptcha.Response,
                Value = token,
                Type = ParameterType.GetOrPost
            };
               
            // The server key and the user's token are sent as GetOrPost parameters under the
            // reCAPTCHA secret and response names.
            return await request.Execute(secreatKeyParameter, responseParameter);
        }
    }
}
