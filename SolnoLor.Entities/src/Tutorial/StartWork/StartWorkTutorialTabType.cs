/*
 * Start-work tutorial tabs. The first four have serialized names, Wait is 4, and Ip, Ip61, Ip62
 * and Sp continue from 5 to 8.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Tutorial.StartWork
{
    public enum StartWorkTutorialTabType
    {
        [EnumMember(Value = "employee")]
        Employee = 0,
        [EnumMember(Value = "manager")]
        Manager = 1,
        [EnumMember(Value = "join")]
        Join = 2,
        [EnumMember(Value = "add")]
        Add = 3,
        Wait = 4,
        Ip,
        Ip61,
        Ip62,
        Sp
    }
}
