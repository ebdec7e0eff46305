/*
 * Describes a POST through the Valnozo POST base to the AttachEnt address, expecting a
 * BaseResponse.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class AttachEntRequest : PostValnozoRequestBase<BaseResponse>
    {
        public override string Url { get { return RequestUrls.Valnozo.AttachEnt; } }
    }
}
