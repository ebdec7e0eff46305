/*
 * Builds a DELETE that revokes the power of attorney of one employee. The employee id is formatted
 * into the URL once, at construction.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class RevokePowerOfAttorneyRequest : DeleteValnozoRequestBase
  {
    #region Public
    public override string Url { get; }
    #endregion

    #region Constructor
    public RevokePowerOfAttorneyRequest(string employeeOid)
    {
      Url = string.Format(RequestUrls.Employee.RevokePowerOfAttorney, employeeOid);
    }
    #endregion
  }
}
