using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities
{
    public class PostConfirmEmailResult : BaseResponse
    {
    }
}
