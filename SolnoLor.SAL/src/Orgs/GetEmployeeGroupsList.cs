/*
 * Builds a GET for one employee's groups. The org id is passed to the format before the user id,
 * the reverse of the parameter order.
 */
using SolnoLor.Utilities;
using System.Net.Http;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class GetEmployeeGroupsList : GetValnozoRequestBase<EmployeeGroups>
  {
    #region Constructors
    public GetEmployeeGroupsList(string userOid, string orgOid)
    {
      Url = string.Format(RequestUrls.Organisations.EmployeeGroups, orgOid, userOid);
    }
    #endregion

    #region Public
    public override string Url { get; }
    #endregion
  }
}
