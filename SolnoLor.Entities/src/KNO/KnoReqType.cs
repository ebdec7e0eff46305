/*
 * Requirement kinds, numbered from 0 to 4. Each kind is mapped to the string that stands for it in
 * serialized data.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.KNO
{
    public enum KnoReqType
    {
        [EnumMember(Value = "mandatory")]
        Mandatory = 0,

        [EnumMember(Value = "assessment")]
        Assessment = 1,

        [EnumMember(Value = "declaring")]
        Declaring = 2,
        [EnumMember(Value = "assessmentBlocks")]
        AssessmentBlocks = 3,
        [EnumMember(Value = "selfTest")]
        SelfTest = 4
    }
}
