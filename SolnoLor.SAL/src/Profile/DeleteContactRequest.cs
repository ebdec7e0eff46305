/*
 * Builds a DELETE for one of a user's contacts, addressed by user id and contact id under
 * RequestUrls.Profile.ContactData.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
  public sealed class DeleteContactRequest : DeleteValnozoRequestBase
  {
    #region Private data
    readonly string _url;
    #endregion

    #region Constructor
    public DeleteContactRequest(PersonalContact data, string userOid)
    {
      // The contact's ETag is carried on the base request's ETag property.
      ETag = data.ETag;

      _url = $"{RequestUrls.Profile.ContactData}{userOid}/ctts/{data.Id}";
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
