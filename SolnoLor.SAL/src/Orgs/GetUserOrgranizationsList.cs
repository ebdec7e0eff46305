/*
 * Builds a GET for the organisations a user belongs to, with the URL fixed at construction.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class GetUserOrgranizationsList : GetValnozoRequestBase<UserOrgsListResponse>
  {
    #region Private data
    readonly string _url;
    #endregion

    #region Constructor
    public GetUserOrgranizationsList(string userOid)
    {
      // Appends the user id and a roles segment straight onto the personal data base. For user id
      // 7, the URL is RequestUrls.Profile.PersonalData followed by "7/roles".
      _url = $"{RequestUrls.Profile.PersonalData}{userOid}/{"roles"}";
    }
    #endregion

    #region Public properties
    public override string Url
    {
      get
      {
        return _url;
      }
    }
    #endregion
  }
}
