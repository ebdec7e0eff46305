/*
 * Builds a POST to RequestUrls.Tutorial.RegisterIP for one person, sending the given ogrn and inn
 * in the body.
 */
using RestSharp.Portable;
using Newtonsoft.Json;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using SolnoLor.Entities.Tutorial.Registration;

namespace SolnoLor.SAL.Requests.Tutorial.Registration
{
  public sealed class RegistrationIpRequest : PostValnozoRequestBase<RegistrationIpData>
  {
    #region Private data
    readonly string _url;
    #endregion

    #region Constructor
    public RegistrationIpRequest(string personOid, string ogrn, string inn)
    {
      _url = string.Format(RequestUrls.Tutorial.RegisterIP, personOid);

      // Error status codes are returned to the caller as responses instead of being thrown.
      Client.IgnoreResponseStatusCode = true;
      
      // A null ogrn or inn is left out of the JSON by RegistrationIpRequestBody.
      Request.AddBody(new RegistrationIpRequestBody(ogrn, inn));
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
