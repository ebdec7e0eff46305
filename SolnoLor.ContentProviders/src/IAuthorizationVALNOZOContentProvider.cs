/*
 * Declares the asynchronous contract for VALNOZO sign-in. It covers getting an authorization URL,
 * authorizing with a PIN or with a URL, registering, resending a PIN and refreshing tokens, plus
 * device, push, country and captcha calls. Every member returns a task of BaseServiceResponse, so
 * each result comes back inside that wrapper instead of as a bare value.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Security;

namespace SolnoLor.ContentProviders
{
    /// <summary>
    /// Provides methods for VALNOZO authentication - get authorization url to redirect user
    /// Perform authentication process for registered VALNOZO portal account owner
    /// Process authentication and registered user session
    /// </summary>
    public interface IAuthorizationVALNOZOContentProvider
    {
        /// <summary>
        /// Starts an authorization and returns the URL.
        /// </summary>
        Task<BaseServiceResponse<string>> GetAuthorizationUrl(string deviceIdentificator);

        /// <summary>
        /// Takes the same requestId and registrationToken that ResendPinCode receives, together
        /// with the PIN code and both a real device id and a device identifier.
        /// </summary>
        Task<BaseServiceResponse<AuthorizationVALNOZOOauthResult>> Authorize(
            string realDeviceId,
            string deviceIdentificator,
            string pinCode,
            string requestId,
            string registrationToken,
            string deviceName,
            string deviceType);

        /// <summary>
        /// orgId and branchId default to null, so callers may leave them out.
        /// </summary>
        Task<BaseServiceResponse<AuthorizationVALNOZOSessionResult>> RefreshToken(
            string userOid,
            string accessToken,
            string deviceId,
            string deviceName,
            string deviceType,
            string entToken,
            string orgId = null,
            string branchId = null);

        /// <summary>
        /// Registers user with personal data.
        /// </summary>
        Task<BaseServiceResponse<AuthorizationVALNOZORegistrationResult>> Registration(
            string firstName,
            string middleName,
            string lastName,
            string phoneNumber,
            string email,
            string deviceIdentificator);

        /// <summary>
        /// Resends PIN code during registration.
        /// </summary>
        Task<BaseServiceResponse<AuthorizationVALNOZOResendPinCodeResult>> ResendPinCode(
            string deviceIdentificator,
            string requestId,
            string registrationToken);

        /// <summary>
        /// Its result type matches the tokenResponse parameter of PostAuthorizeWithUrl. The two can
        /// therefore be called in order, passing the first call's response into the second.
        /// </summary>
        Task<BaseServiceResponse<AuthorizationVALNOZOOauthResult>> PreAuthorizeWithUrl(
            string urlWithFatCode,
            string deviceIdentificator,
            string deviceName,
            string deviceType);

        Task<BaseServiceResponse<AuthorizationVALNOZOOauthResult>> PostAuthorizeWithUrl(
            BaseServiceResponse<AuthorizationVALNOZOOauthResult> tokenResponse,
            string deviceIdentificator,
            string deviceName,
            string deviceType,
            string entToken);

        /// <summary>
        /// PingRequest, AttachEntRequest and the calls after them take only one or two strings
        /// each, such as a device id, token or phone number, and return a typed response wrapper.
        /// </summary>
        Task<BaseServiceResponse<BaseResponse>> PingRequest(string deviceId);

        Task<BaseServiceResponse<BaseResponse>> AttachEntRequest(string deviceId);

        Task<BaseServiceResponse<ValnozoRevokeResult>> RevokeRequest(string deviceId);

        Task<BaseServiceResponse<ValnozoSendPushResult>> SendPushRequest(string entToken, string pushToken);

        Task<BaseServiceResponse<AuthmdResult>> AuthmdRequest(string deviceId);

        Task<BaseServiceResponse<CheckConfirmMobileResult>> CheckConfirmMobileRequest(string mobile);

        Task<BaseServiceResponse<DictCountriesResponse>> GetDictCountriesRequest();

        Task<BaseServiceResponse<GoogleReCaptchaVerifyingResponse>> VerifyGoogleReCaptchaUserRequest(string token);
    }
}
