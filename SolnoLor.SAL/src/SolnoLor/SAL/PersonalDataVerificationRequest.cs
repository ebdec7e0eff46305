/*
 * Defines a POST request whose URL is the PersonalDataUp template with the user id filled into its
 * placeholder, and sets IgnoreResponseStatusCode on the client in both constructors.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities;

namespace SolnoLor.SAL
{
  public class PersonalDataVerificationRequest : PostValnozoRequestBase<PersonalDataVerificationResult>
  {
    #region Private Fields, Consts
    private readonly string _url;
    #endregion
    /// <summary>
    /// Leaves _url null, so Url returns null unless a derived type overrides it.
    /// </summary>
    public PersonalDataVerificationRequest()
    {
      Client.IgnoreResponseStatusCode = true;
    }

    public PersonalDataVerificationRequest(string userOid)
    {
      _url = string.Format(RequestUrls.Profile.PersonalDataUp, userOid);
      Client.IgnoreResponseStatusCode = true;
    }

    #region Public Properties
    public override string Url
    {
      get { return _url; }
    }
    #endregion
  }
}
