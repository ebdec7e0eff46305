/*
 * Declares organization lookups: a user's orgs; per user and org, employee groups, attributes and
 * full info; and org details and an email change keyed by org and branch ids.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.ContentProviders.Orgs
{
    public interface IOrganizationsContentProvider
    {
        Task<BaseServiceResponse<UserOrgsListResponse>> GetUserOrgs(string usrId);

        Task<BaseServiceResponse<EmployeeGroups>> GetEmployeeGroups(string userId, string orgId);

        Task<BaseServiceResponse<EmployeeAttributes>> GetEmployeeAttributes(string userId, string orgId);

        Task<BaseServiceResponse<FullEmployeeAttributes>> GetEmployeeInfo(string userId, string orgId);

        Task<BaseServiceResponse<OrgDetails>> GetOrgInfo(string orgId, string branchId);

        Task<BaseServiceResponse> ChangeEmail(string orgId, string branchId, OrgContact contact);
    }
}
