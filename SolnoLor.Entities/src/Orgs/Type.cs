/*
 * Kinds of organisation or person. The first five map to upper-case serialized names, and
 * NaturalPerson, Self and SelfEmployee take the values 5 to 7 and use their member names.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Orgs
{
    public enum Type
    {
        [EnumMember(Value = "LEGAL")]
        Legal,

        [EnumMember(Value = "BUSINESS")]
        Business,

        [EnumMember(Value = "AGENCY")]
        Agency,

        [EnumMember(Value = "SOLE_PROPRIETOR")]
        SoleProprietor,

        [EnumMember(Value = "FOREIGNER")]
        Foreigner,
        NaturalPerson,
        Self,
        SelfEmployee
    }
}
