/*
 * Posts the push-configuration data passed to the constructor, attached as the request body, to
 * the configure-device address and reads a PushConfigurationDeviceResponse.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class ConfigureDeviceRequest : PostRequestBase<PushConfigurationDeviceResponse>
    {
        public override string Url { get { return RequestUrls.Pushes.ConfigureMobileDevice; } }

        public ConfigureDeviceRequest(PushConfigurationDeviceData data)
        {
            Request.AddBody(data);
        }
    }
}
