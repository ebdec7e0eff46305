using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Pushes
{
    public class PushConfigurationDeviceResponse : BaseResponse
    {
    }
}
