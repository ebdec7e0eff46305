/*
 * Push target platforms. Unknown is 0 and has no serialized name, while the other platforms map to
 * short strings.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Pushes
{
    public enum PushPlatformType
    {
        Unknown,

        [EnumMember(Value = "wp")]
        WinPhone,
        [EnumMember(Value = "iPhone")]
        iPhone,
        [EnumMember(Value = "android")]
        AndroidPhone,
        [EnumMember(Value = "win_desk")]
        WinStore,
    }
}
