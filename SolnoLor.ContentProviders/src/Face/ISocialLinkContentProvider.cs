/*
 * Declares the asynchronous operations on a user's linked social accounts, keyed by userOid:
 * listing them, adding one by channel name, and deleting by channel or by numeric socialId.
 */
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;


namespace SolnoLor.ContentProviders.Face
{
    public interface ISocialLinkContentProvider
    {
        Task<BaseServiceResponse<SocialList>> GetSocialList(string userOid);

        Task<BaseServiceResponse<SocialAddResponse>> AddSocial(string userOid, string channel);

        Task<BaseServiceResponse> DeleteSocialCode(string userOid, string channel);

        Task<BaseServiceResponse> DeleteSocial(string userOid, int socialId);
    }
}
