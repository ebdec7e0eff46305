using Newtonsoft.Json;

namespace SolnoLor.Entities.Pushes
{
    public class PushRegistrationDeviceData
    {
    }
}
