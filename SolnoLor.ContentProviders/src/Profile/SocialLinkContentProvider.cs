/*
 * Implements ISocialLinkContentProvider with one request object per call. Each method puts the
 * user's id into the user_id URL segment. It then adds a body, a query value or a second segment
 * that selects the social link. Execute's task is returned unawaited, and the class keeps no state
 * between calls.
 */
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Profile;

namespace SolnoLor.ContentProviders.Profile
{
    public class SocialLinkContentProvider :  ISocialLinkContentProvider
    {
        public Task<BaseServiceResponse<SocialList>> GetSocialList(string userOid)
        {
            var request = new SocialListRequest();

            var parameter = new Parameter { Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment };

            return request.Execute(parameter);
        }

        public Task<BaseServiceResponse<SocialAddResponse>> AddSocial(string userOid, string channel)
        {
            var request = new SocialAddRequest();

            // AddSocial sends the channel wrapped in a SocialAddBody as the request body rather
            // than as a URL or query value.
            var body = new SocialAddBody { Channel = channel };

            var bodyParameter = new Parameter { Value = body, Type = ParameterType.RequestBody };
            var idParameter = new Parameter { Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment };

            return request.Execute(bodyParameter, idParameter);
        }

        public Task<BaseServiceResponse> DeleteSocialCode(string userOid, string channel)
        {
            var request = new SocialDeleteCodeRequest();

            // Here the channel goes into the query string, appended to the URL as channel=<value>,
            // while user_id still fills a path segment.
            var codeParameter = new Parameter { Type = ParameterType.QueryString, Name = "channel", Value = channel };
            var idParameter = new Parameter { Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment };

            return request.Execute(codeParameter, idParameter);
        }

        public Task<BaseServiceResponse> DeleteSocial(string userOid, int socialId)
        {
            var request = new SocialDeleteRequest();

            // socialId is an int passed as the social_id path segment, so both identifiers end up
            // in the URL and no body is sent.
            var codeParameter = new Parameter { Name = "social_id", Value = socialId, Type = ParameterType.UrlSegment };
            var idParameter = new Parameter { Name = "user_id", Value = userOid, Type = ParameterType.UrlSegment };

            return request.Execute(codeParameter, idParameter);
        }
    }
}
