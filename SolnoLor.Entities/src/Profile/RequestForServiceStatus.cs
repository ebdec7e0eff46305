/*
 * Request statuses. The seven single-letter members serialize as that same letter, while Applied,
 * ProofIdentity and WaitProofing take the values 7 to 9 and use their member names.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Profile
{
    public enum RequestForServiceStatus
    {
        [EnumMember(Value = "I")]
        I,

        [EnumMember(Value = "P")]
        P,

        [EnumMember(Value = "S")]
        S,

        [EnumMember(Value = "A")]
        A,

        [EnumMember(Value = "W")]
        W,

        [EnumMember(Value = "F")]
        F,

        [EnumMember(Value = "C")]
        C,
        Applied,
        ProofIdentity,
        WaitProofing
    }
}
