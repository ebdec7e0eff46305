/*
 * Implements IConsentsContentProvider by building one request object per call and handing
 * RestSharp parameters to its Execute. The task from Execute is returned unawaited. Every method
 * puts userId into the prn_oid URL segment, and the calls on a single consent add the id segment.
 * AcceptConsent also sends the scope as the request body. The class holds no fields, so calls are
 * independent and may run in any order.
 */
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Profile;
using SolnoLor.ContentProviders.Face;
using SolnoLor.SAL.Requests.Profile;

namespace SolnoLor.ContentProviders.Profile
{
    public class ConsentsContentProvider : IConsentsContentProvider
    {
        public Task<BaseServiceResponse> DenyConsent(string userId, long id)
        {
            var request = new DenyConsentsRequest();

            // Despite the variable name query, both parameters are URL segments; RestSharp
            // substitutes them for the {prn_oid} and {id} placeholders of the request's resource
            // path.
            var query = new Parameter { Name = "prn_oid", Value = userId, Type = ParameterType.UrlSegment };

            var segment = new Parameter { Name = "id", Value = id, Type = ParameterType.UrlSegment };

            // The task is returned without await, so any exception or failed response reaches the
            // caller only when it awaits the result.
            return request.Execute(query, segment);
        }

        /// <summary>
        /// Takes exactly the same parameters as DenyConsent, so only the request type tells the two
        /// calls apart.
        /// </summary>
        public Task<BaseServiceResponse> RevokeConsent(string userId, long id)
        {
            var request = new RevokeConsentsRequest();

            var query = new Parameter { Name = "prn_oid", Value = userId, Type = ParameterType.UrlSegment };

            var segment = new Parameter { Name = "id", Value = id, Type = ParameterType.UrlSegment };

            return request.Execute(query, segment);
        }

        public Task<BaseServiceResponse<ConsentsResponse>> GetActiveAndArchivedConsents(string userId)
        {
            var request = new ActiveAndArchivedConsentsRequest();

            var parameter = new Parameter{ Name = "prn_oid", Value = userId, Type = ParameterType.UrlSegment };

            return request.Execute(parameter);
        }

        public Task<BaseServiceResponse<ConsentsResponse>> GetWaitConsents(string userId)
        {
            var request = new WaitingConsentsRequest();

            var parameter = new Parameter { Name = "prn_oid", Value = userId, Type = ParameterType.UrlSegment };

            return request.Execute(parameter);
        }

        public Task<BaseServiceResponse<AcceptConsentResult>> AcceptConsent(string userId, long id, ScopeElements scope)
        {
            var request = new AcceptConsentsRequest();

            var query = new Parameter { Name = "prn_oid", Value = userId, Type = ParameterType.UrlSegment };

            var segment = new Parameter { Name = "id", Value = id, Type = ParameterType.UrlSegment };

            // The body parameter has no name because the scope object itself becomes the request
            // body.
            var body = new Parameter {Value = scope, Type = ParameterType.RequestBody };

            return request.Execute(query, segment, body);
        }

        public Task<BaseServiceResponse<DigitalProfilePermissionsResponse>> GetDigitalProfilePermissions(string userId)
        {
            var request = new DigitalProfilePermissionsRequest();

            var parameter = new Parameter { Name = "prn_oid", Value = userId, Type = ParameterType.UrlSegment };

            return request.Execute(parameter);
        }

        public Task<BaseServiceResponse> GetApproveDigitalProfilePermissions(string userId)
        {
            var request = new ApproveDigitalProfilePermissionsRequest();

            var parameter = new Parameter { Name = "prn_oid", Value = userId, Type = ParameterType.UrlSegment };

            var body = new Parameter {Type = ParameterType.RequestBody, Value = string.Empty};

            return request.Execute(parameter);
        }
    }
}
