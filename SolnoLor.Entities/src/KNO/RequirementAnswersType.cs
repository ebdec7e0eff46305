/*
 * Answer modes. Selftest and WithoutAnswer have no EnumMember and take the implicit values 2 and
 * 3.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.KNO
{
    public enum RequirementAnswersType
    {
        [EnumMember(Value = "assess")]
        Assess = 0,

        [EnumMember(Value = "declare")]
        Declare = 1,
        Selftest,
        WithoutAnswer
    }
}
