/*
 * Issues the child-profile requests for a user: listing children, creating, updating and deleting
 * a child, and fetching a child's documents. Each method builds one request object and supplies
 * user_id, plus child_id where needed, as URL segments. It returns the awaited BaseServiceResponse
 * unchanged.
 */
using RestSharp.Portable;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Profile;

namespace SolnoLor.ContentProviders.Services
{
    public class KidsContentProvider : BaseContentProvider, IKidsContentProvider
    {
        public async Task<BaseServiceResponse<Kids>> GetKids(string userOid)
        {
            var request = new KidsRequest();

            // The embed value is sent verbatim as a GetOrPost parameter alongside the user_id
            // segment.
            return await request.Execute(
                new Parameter {Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment},
                new Parameter {Name = "embed", Value = "(elements)", Type = ParameterType.GetOrPost});
        }

        public async Task<BaseServiceResponse<Children>> CreateChild(Children child, string userOid)
        {
            // The child's ETag goes to the request constructor, and the whole child object is sent
            // as the request body.
            var request = new CreateChildrenRequest(child.ETag);
            return await request.Execute(new Parameter { Value=child, Type = ParameterType.RequestBody },new Parameter { Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment }     );

        }

        public async Task<BaseServiceResponse<Children>> UpdateChild(Children child, string userOid)
        {
            // ETag and body are handled as in CreateChild. Here child.Id also fills the child_id
            // segment, so the child must already carry its id.
            var request = new UpdateChildrenRequest(child.ETag);
           
                return await request.Execute(new Parameter { Value = child, Type = ParameterType.RequestBody }, new Parameter { Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment }, new Parameter { Name = "child_id", Value = child.Id, Type = ParameterType.UrlSegment });
        }

        public async Task<BaseServiceResponse> DeleteChild(string userOid, int childOid)
        {
            // Returns the non-generic BaseServiceResponse, so no typed data comes back from a
            // delete.
            var request = new DeleteChildrenRequest();
            return await request.Execute(
                new Parameter {Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment},
                new Parameter {Name = "child_id", Value = childOid, Type = ParameterType.UrlSegment}
            );
        }

        public async Task<BaseServiceResponse<Documents>> GetDocuments(string userOid, int childOid)
        {
            var request = new GetDocumentRequest();

            // Uses a different embed value from GetKids and addresses the child by the int
            // childOid segment.
            return await request.Execute(
                new Parameter {Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment},
                new Parameter {Name = "embed", Value = "(elements-1)", Type = ParameterType.GetOrPost},
                new Parameter {Name = "child_id", Value = childOid, Type = ParameterType.UrlSegment});
        }
    }
}
