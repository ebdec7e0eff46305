/*
 * Risk item kinds. Only Object has an EnumMember name, so Org serializes under its member name.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.KNO
{
    public enum KnoRiskItemType
    {
        Org = 0,

        [EnumMember(Value = "OBJECT")]
        Object = 1,
    }
}
