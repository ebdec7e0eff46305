/*
 * Builds a GET for full employee information. The org id and user id are formatted into
 * RequestUrls.Organisations.EmployeeInfo in that order, the reverse of the parameter order.
 */
using SolnoLor.Utilities;
using System.Net.Http;
using RestSharp.Portable;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class GetOrgUserInfo : GetValnozoRequestBase<FullEmployeeAttributes>
  {
    #region Constructors
    public GetOrgUserInfo(string userOid, string orgOid)
    {
      Url = string.Format(RequestUrls.Organisations.EmployeeInfo, orgOid, userOid);
    }
    #endregion

    #region Public
    public override string Url { get; }
    #endregion
  }
}
