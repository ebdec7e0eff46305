using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class Kids : BaseGetCollectionResponse<Children>
    {
    }
}
