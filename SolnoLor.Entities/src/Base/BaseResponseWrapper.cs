/*
 * Adds a typed Content payload to BaseResponse and keeps its error reporting.
 */
namespace SolnoLor.Entities.Base
{
    public class BaseResponseWrapper<TType> : BaseResponse
    {
        public TType Content { get; set; }
    }
}
