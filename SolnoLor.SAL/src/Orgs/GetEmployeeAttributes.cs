/*
 * Builds a GET for one employee's attributes. The format receives the org id first and the user id
 * second, the reverse of the constructor's parameter order.
 */
using SolnoLor.Utilities;
using RestSharp.Portable;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class GetEmployeeAttributes : GetValnozoRequestBase<EmployeeAttributes>
  {
    #region Constructors
    public GetEmployeeAttributes(string userOid, string orgOid)
    {
      Url = string.Format(RequestUrls.Organisations.EmployeeAttributes, orgOid, userOid);
    }
    #endregion
    
    #region Public
    public override string Url { get; }
    #endregion
  }
}
