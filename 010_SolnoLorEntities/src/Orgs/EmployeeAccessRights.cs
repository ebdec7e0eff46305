using System;

namespace SolnoLor.Entities.Orgs
{
    /// <summary>
    /// Flags lets values be combined by bitwise OR. ProfileAdminWithDraftsAccess equals
    /// ProfileAdmin combined with EmployeeWithDraftsAccess, since 2 | 1 = 3.
    /// </summary>
    [Flags]
    public enum EmployeeAccessRights
    {
        WithoutAccess = 0,
        EmployeeWithDraftsAccess = 1,
        ProfileAdmin = 2,
        ProfileAdminWithDraftsAccess = 3,
        OrganisationChief = 4
    }
}
