/*
 * Posts the device registration data given to the constructor, attached as the request body, to
 * the register-device address and reads a RegistrationDeviceResponse.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class RegisterDeviceRequest : PostRequestBase<RegistrationDeviceResponse>
    {
        public override string Url { get { return RequestUrls.Pushes.RegisterMobileDevice; } }

        public RegisterDeviceRequest(PushRegistrationDeviceData data)
        {
            Request.AddBody(data);
        }
    }
}
