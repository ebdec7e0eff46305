/*
 * Answer values for a requirement. The first three serialize under their EnumMember strings, and
 * Inapplicable serializes under its member name.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.KNO
{
    public enum KnoAnswerType
    {
        [EnumMember(Value = "NONE")]
        None,

        [EnumMember(Value = "YES")]
        Yes,

        [EnumMember(Value = "NO")]
        No,
        Inapplicable
    }
}
