/*
 * A service-layer result carrying an Error. The generic form adds the returned data and the HTTP
 * status code.
 */
using System.Net;

namespace SolnoLor.Entities.Base
{
    public class BaseServiceResponse
    {
        public bool HasError
        {
            get
            {
                return this.GetHasError();
            }
        }

        public Error Error { get; set; }

        protected virtual bool GetHasError()
        {
            // Same rule as BaseResponse: a blank Code or "0" means no error.
            return !string.IsNullOrWhiteSpace(this.Error?.Code) && this.Error.Code != "0";
        }
    }
    public class BaseServiceResponse<TReturnType> : BaseServiceResponse
    {
        public TReturnType Data { get; set; }

        public HttpStatusCode StatusCode { get; set; }
    }
}
