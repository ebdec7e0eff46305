/*
 * Builds a POST to an organisation's contacts collection, or to a branch's contacts when a branch
 * id is given.
 */
using SolnoLor.Utilities;
using SolnoLor.Entities.Orgs;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.SAL.Requests.Profile
{
  public class ChangeEmailRequest : PostValnozoRequestBase<BaseResponse>
  {
    #region Private data
    readonly string _url;
    #endregion

    #region Constructor
    public ChangeEmailRequest(string orgId, string branchId)
    {
      // Only null chooses the org-level path. Any other value, even an empty string, is placed
      // into the branch path.
      _url = (branchId == null)
        ? $"{RequestUrls.BaseValnozo}rs/orgs/{orgId}/ctts"
        : $"{RequestUrls.BaseValnozo}rs/orgs/{orgId}/brhs/{branchId}/ctts";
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
