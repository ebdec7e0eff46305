/*
 * Requirement statuses with fixed numbers from 0 to 10. Each status carries the lower-case or
 * camel-case string that it is serialized as, so data is matched by that string and not by the C#
 * member name.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.KNO
{
    public enum KnoReqStatusCode
    {
        [EnumMember(Value = "unfilled")]
        Unfilled = 0,

        [EnumMember(Value = "passed")]
        Passed = 1,

        [EnumMember(Value = "hasViolations")]
        HasViolations = 2,

        [EnumMember(Value = "sent")]
        Sent = 3,

        [EnumMember(Value = "declared")]
        Declared = 4,
        /// <summary>
        /// These two members are written in upper case, but their serialized names stay lower case,
        /// for example "declined_ext" for DECLINED_EXT, which is 6.
        /// </summary>
        [EnumMember(Value = "declined")]
        DECLINED = 5,
        [EnumMember(Value = "declined_ext")]
        DECLINED_EXT = 6,
        [EnumMember(Value = "knoReqSelftestAvailable")]
        KnoReqSelftestAvailable = 7,
        [EnumMember(Value = "knoReqSelftestCreating")]
        KnoReqSelftestCreating = 8,
        [EnumMember(Value = "knoReqWaitSelftest")]
        KnoReqWaitSelftest = 9,
        [EnumMember(Value = "notChecked")]
        NotChecked = 10
    }
}
