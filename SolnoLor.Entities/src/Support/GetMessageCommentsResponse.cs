using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Support
{
    public class GetMessageCommentsResponse : BaseResponse
    {
    }
}
