/*
 * Describes a POST through the Valnozo POST base to the send-push-token address, read as
 * ValnozoSendPushResult.
 */
using SolnoLor.Entities.Pushes;
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class SendPushTokenRequest : PostValnozoRequestBase<ValnozoSendPushResult>
    {
        public override string Url { get { return RequestUrls.Valnozo.SendPushToken; } }
    }
}
