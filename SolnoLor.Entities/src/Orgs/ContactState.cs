/*
 * Contact verification states. Only the first two carry serialized names, and Verifying and
 * Undefined use their member names.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Orgs
{
    public enum ContactState
    {
        [EnumMember(Value = "NOT_VERIFIED")]
        NotVerified,

        [EnumMember(Value = "VERIFIED")]
        Verified,

        Verifying,

        Undefined
    }
}
