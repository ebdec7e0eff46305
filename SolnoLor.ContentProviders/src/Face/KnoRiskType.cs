/*
 * Risk kinds, serialized through EnumMember as "common" and "object".
 */
using System.Runtime.Serialization;

namespace SolnoLor.ContentProviders.Face
{
    public enum KnoRiskType
    {
        [EnumMember(Value = "common")]
        Common,

        [EnumMember(Value = "object")]
        Object,
    }
}
