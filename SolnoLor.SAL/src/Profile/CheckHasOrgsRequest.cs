/*
 * Builds a GET that checks whether a user has organisations, using the user id in
 * RequestUrls.Profile.CheckHasOrgs.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.SAL.Requests.Profile
{
  public class CheckHasOrgsRequest : GetValnozoRequestBase<HasOrgsData>
  {
    #region Private members
    private string _url;
    #endregion

    #region Public
    public override string Url
    {
      get
      {
        return _url;
      }
    }
    #endregion

    #region Constructor
    public CheckHasOrgsRequest(string userOid)
    {
      _url = string.Format(RequestUrls.Profile.CheckHasOrgs, userOid);
      // Error status codes reach the caller as responses rather than as exceptions, so the result
      // must be checked.
      Client.IgnoreResponseStatusCode = true;
    }
    #endregion
  }
}
