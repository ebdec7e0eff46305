/*
 * Fetches organisation and employee data for a user and updates an organisation contact. Each
 * method passes its identifiers to the constructor of a new request object and awaits Execute, and
 * ChangeEmail is the only one that also sends a body. Nothing is stored between calls.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orgs;
using SolnoLor.SAL.Requests.Orgs;
using SolnoLor.SAL.Requests.Profile;

namespace SolnoLor.ContentProviders.Orgs
{
    public class OrganizationsContentProvider : IOrganizationsContentProvider
    {
        public async Task<BaseServiceResponse<UserOrgsListResponse>> GetUserOrgs(string usrId)
        {
            var request = new GetUserOrgranizationsList(usrId);

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<EmployeeGroups>> GetEmployeeGroups(string userId, string orgId)
        {
            var request = new GetEmployeeGroupsList(userId, orgId);

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<EmployeeAttributes>> GetEmployeeAttributes(string userId, string orgId)
        {
            var request = new GetEmployeeAttributes(userId, orgId);

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<FullEmployeeAttributes>> GetEmployeeInfo(string userId, string orgId)
        {
            var request = new GetOrgUserInfo(userId, orgId);

            return await request.Execute();
        }

        public async Task<BaseServiceResponse<OrgDetails>> GetOrgInfo(string orgId, string branchId)
        {
            var request = new GetOrgInfo(orgId, branchId);

            return await request.Execute();
        }

        /// <summary>
        /// Clears VerifyingState, ETag and State on the caller's own contact object before sending
        /// it, so the caller sees those fields as null afterwards. A null contact throws
        /// NullReferenceException before any request is made.
        /// </summary>
        public async Task<BaseServiceResponse> ChangeEmail(string orgId, string branchId, OrgContact contact)
        {
            var request = new ChangeEmailRequest(orgId, branchId);

            contact.VerifyingState = null;
            contact.ETag = null;
            contact.State = null;

            // The cleared contact becomes the JSON value, so only its remaining fields carry data
            // in the request.
            var jsonParameter = new JsonParameter
                {
                    Value = contact
                };

            return await request.Execute(jsonParameter);
        }
    }
}
