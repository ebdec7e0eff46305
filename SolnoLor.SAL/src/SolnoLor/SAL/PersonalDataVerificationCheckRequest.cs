/*
 * Builds a GET request for a verification check, whose URL is the PersonalDataUpCheck prefix with
 * the request id appended as is, without any separator or escaping.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities;

namespace SolnoLor.SAL
{
  public class PersonalDataVerificationCheckRequest : GetValnozoRequestBase<PersonalDataVerificationCheckResult>
  {
    #region Private Fields, Consts
    private readonly string _url;
    #endregion
    public PersonalDataVerificationCheckRequest(string requestId)
    {
      _url = $"{RequestUrls.Profile.PersonalDataUpCheck}{requestId}";
    }

    #region Public Properties
    public override string Url
    {
      get { return _url; }
    }
    #endregion
  }
}
