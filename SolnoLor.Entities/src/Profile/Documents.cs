using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class Documents : BaseGetCollectionResponse<Document>
    {
    }
}
