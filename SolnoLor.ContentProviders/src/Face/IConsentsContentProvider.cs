/*
 * Declares the asynchronous consent operations for a single user identified by userId. It covers
 * reading active, archived and waiting consents, and accepting, denying or revoking one consent by
 * its numeric id. It also covers reading and approving digital-profile permissions. Every result
 * comes wrapped in a BaseServiceResponse.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Profile;

namespace SolnoLor.ContentProviders.Face
{
    public interface IConsentsContentProvider
    {
        Task<BaseServiceResponse<ConsentsResponse>> GetActiveAndArchivedConsents(string userId);

        Task<BaseServiceResponse<ConsentsResponse>> GetWaitConsents(string userId);

        Task<BaseServiceResponse<AcceptConsentResult>> AcceptConsent(string userId, long id, ScopeElements scope);

        Task<BaseServiceResponse> DenyConsent(string userId, long id);

        Task<BaseServiceResponse> RevokeConsent(string userId, long id);

        Task<BaseServiceResponse<DigitalProfilePermissionsResponse>> GetDigitalProfilePermissions(string userId);

        Task<BaseServiceResponse> GetApproveDigitalProfilePermissions(string userId);
    }
}
