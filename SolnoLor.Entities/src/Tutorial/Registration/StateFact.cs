/*
 * Holds a single state, 0, which is serialized as Identifiable.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Tutorial.Registration
{
    public enum StateFact
    {
        [EnumMember(Value = "Identifiable")]
        Identifiable = 0 
    }
}
