using System.Runtime.Serialization;

namespace SolnoLor.Entities.KNO
{
    /// <summary>
    /// The numeric values run from zero while the wire strings use Roman numerals, so the number is
    /// one less than the class.
    /// </summary>
    public enum RiskCode
    {
        [EnumMember(Value = "CLASS_I")]
        Class1 = 0,

        [EnumMember(Value = "CLASS_II")]
        Class2 = 1,

        [EnumMember(Value = "CLASS_III")]
        Class3 = 2,

        [EnumMember(Value = "CLASS_IV")]
        Class4 = 3,

        [EnumMember(Value = "CLASS_V")]
        Class5 = 4,

        [EnumMember(Value = "CLASS_VI")]
        Class6 = 5,
    }
}
