/*
 * Defines a POST request whose response is read as an authorization session result, with its
 * address taken from one shared constant.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Security;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Security
{
    /// <summary>
    /// Saves tokens and returns session data.
    /// </summary>
    public class SaveTokensRequest : PostRequestBase<AuthorizationVALNOZOSessionResult>
    {
        /// <summary>
        /// The whole address comes from the Valnozo group, unlike the mobile check, which joins
        /// BaseValnozo with a resource path.
        /// </summary>
        public override string Url { get { return RequestUrls.Valnozo.SaveTokens; } }
    }
}
