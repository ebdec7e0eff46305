/*
 * Builds a GET for the CheckIpInOgrip lookup of one user. The user id is formatted into the URL
 * once, at construction.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.SAL.Requests.Profile
{
  public class CheckIpInOgripRequest : GetValnozoRequestBase<CheckIpInOgripData>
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
    public CheckIpInOgripRequest(string userOid)
    {
      _url = string.Format(RequestUrls.Profile.CheckIpInOgrip, userOid);
      // Error status codes reach the caller as responses rather than as exceptions, so the result
      // must be checked.
      Client.IgnoreResponseStatusCode = true;
    }
    #endregion
  }
}
