/*
 * Contract for a user's children: list, create, update, delete and their documents.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.ContentProviders.Face
{
    public interface IKidsContentProvider
    {
        Task<BaseServiceResponse<Kids>> GetKids(string userOid);
        Task<BaseServiceResponse<Children>> CreateChild(Children child, string userOid);
        Task<BaseServiceResponse<Children>> UpdateChild(Children child, string userOid);
        /// <summary>
        /// The user is keyed by a string oid, each child by an int.
        /// </summary>
        Task<BaseServiceResponse> DeleteChild(string userOid, int childOid);
        Task<BaseServiceResponse<Documents>> GetDocuments(string userOid, int childOid);
    }
}
