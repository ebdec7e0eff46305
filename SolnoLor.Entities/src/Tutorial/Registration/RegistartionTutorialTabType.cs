/*
 * Registration tutorial tabs. Employee and Manager serialize as lower-case strings, and the two
 * later members take the values 2 and 3.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Tutorial.Registration
{
    public enum RegistartionTutorialTabType
    {
        [EnumMember(Value = "employee")]
        Employee = 0,
        [EnumMember(Value = "manager")]
        Manager = 1,
        AllItemsForRegistartion,
        ReceptionItemsForRegistartion
    }
}
