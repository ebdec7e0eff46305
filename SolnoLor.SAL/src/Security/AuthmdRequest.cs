/*
 * Describes a POST through the Valnozo POST base to the Authmd address, read as AuthmdResult.
 */
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class AuthmdRequest : PostValnozoRequestBase<AuthmdResult>
    {
        public override string Url { get { return RequestUrls.Valnozo.Authmd; } }
    }
}
