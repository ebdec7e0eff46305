/*
 * Describes a POST through the Valnozo POST base to the revoke address, read as
 * ValnozoRevokeResult.
 */
using System;
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    public class RevokeRequest : PostValnozoRequestBase<ValnozoRevokeResult>
    {
        public override string Url { get { return RequestUrls.Valnozo.Revoke; } }

        /// <summary>
        /// Returns a fixed two-second timeout rather than leaving it null.
        /// </summary>
        protected override TimeSpan? Timeout
        {
            get
            {
                return TimeSpan.FromSeconds(2);
            }
        }
    }
}
