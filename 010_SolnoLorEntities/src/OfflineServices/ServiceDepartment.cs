using Newtonsoft.Json;

namespace SolnoLor.Entities.OfflineServices
{
    public class ServiceDepartment
    {
    }
}
