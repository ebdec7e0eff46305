using Newtonsoft.Json;

namespace SolnoLor.Entities.Profile
{
    public class ScopeElements
    {
    }
}
