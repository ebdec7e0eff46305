using System.Runtime.Serialization;

namespace SolnoLor.Entities.Orgs
{
    /// <summary>
    /// Пол
    /// </summary>   
    public enum EmployeeGender
    {
        // мужской
        [EnumMember(Value = "M")]
        Male,

        // женский
        [EnumMember(Value = "F")]
        Female
    }
}
