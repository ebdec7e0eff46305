/*
 * Start-work tutorial kinds. Account, Person and Organization have serialized names,
 * Organization_Wait is 3, and the four members after it run from 4 to 7.
 */
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Tutorial.StartWork
{
   public enum StartWorkTutorialType
        {
            [EnumMember(Value = "account")]
            Account = 0,
            [EnumMember(Value = "person")]
            Person = 1,
            [EnumMember(Value = "organization")]
            Organization = 2,
            Organization_Wait = 3,
        ConfirmedContinue,
        Ip,
        Sp,
        UnconfirmedLite
    }
}
