using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Search
{
    public class SearchFeedbackPing : BaseResponse
    {
    }
}
