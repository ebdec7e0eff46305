/*
 * Employee rights as bit flags. Every member from ProfileAdmin onward is a single bit, so rights
 * combine with | and are tested with & or HasFlag.
 */
using System;

namespace SolnoLor.Entities.Orgs
{
    [Flags]
    public enum EmployeeAccessRights
    {
        WithoutAccess = 0,
        EmployeeWithDraftsAccess = 1,
        ProfileAdmin = 2,
        /// <summary>
        /// The value 3 is the union of bits 1 and 2, so HasFlag(ProfileAdminWithDraftsAccess) is
        /// true only when both EmployeeWithDraftsAccess and ProfileAdmin are set.
        /// </summary>
        ProfileAdminWithDraftsAccess = 3,
        OrganisationChief = 4,
        Read = 8,
        ReadWrite = 16,
        Wsdl = 32,
        Taxpayer = 64,
        Payments = 128,
        Declarations = 256,
        RegisterDocs = 512,
        PersonalLKAccess = 1024,
        ChangeSettings = 2048,
        Allow = 4096,
        Limited = 8192,
        User = 16384,
        VIEW = 32768,
        EDIT = 65536,
        FULL = 131072,
        ChiefRight = 262144
    }
}
