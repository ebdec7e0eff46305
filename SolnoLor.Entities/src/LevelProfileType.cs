/*
 * Lists the profile levels with the wire codes set by EnumMember. Undefined has no code and, being
 * zero, is the value an unset field takes.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities
{
    public enum LevelProfileType
    {
        Undefined = 0,

        [EnumMember(Value = "PS")]
        LiteProfile = 1,

        [EnumMember(Value = "PR")]
        InProgressProfile = 2,

        [EnumMember(Value = "PVD")]
        StandardProfile = 3,

        [EnumMember(Value = "PCD")]
        ConfirmedProfile = 4
    }
}
