using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Geps
{
    public class GepsFile : BaseResponse
    {
    }
}
