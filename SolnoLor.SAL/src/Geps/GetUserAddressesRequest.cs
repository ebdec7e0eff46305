/*
 * GET for the user's addresses into GetUserAddressesResponse; it overrides only the URL and
 * inherits all other behaviour.
 */
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
    public class GetUserAddressesRequest : GetRequestBase<GetUserAddressesResponse>
    {
        public override string Url
        {
            get { return RequestUrls.Geps.GetAddresses; }
        }    
    }
}
