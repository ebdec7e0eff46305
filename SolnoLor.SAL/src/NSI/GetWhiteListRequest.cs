/*
 * POST for the white list into RefItemResponse; the URL from RequestUrls.NSI is the only override.
 */
using SolnoLor.Entities.NSI;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.NSI
{
    public class GetWhiteListRequest : PostRequestBase<RefItemResponse>
    {
        public override string Url
        {
            get { return RequestUrls.NSI.GetWhiteList; }
        }
    }
}
