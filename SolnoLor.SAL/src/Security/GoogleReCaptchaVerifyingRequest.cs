/*
 * Describes a POST to the Google reCAPTCHA verify address, reading the answer as
 * GoogleReCaptchaVerifyingResponse.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
	public class GoogleReCaptchaVerifyingRequest : PostRequestBase<GoogleReCaptchaVerifyingResponse>
	{
		public override string Url { get { return RequestUrls.Google.ReCaptchaVerify; } }
	}
}
