/*
 * Builds a DELETE that removes one employee from an organisation. Both ids are formatted into
 * RequestUrls.Employee.DeleteEmployee once, in the constructor, and Url only returns that stored
 * string.
 */
using SolnoLor.Utilities;
using RestSharp.Portable;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class DeleteEmployeeRequest : DeleteValnozoRequestBase
  {
    #region Fields
    private string _url;
    #endregion 

    #region Constructors 
    public DeleteEmployeeRequest(string orgOid, string employeeOid)
    {
      _url = string.Format(RequestUrls.Employee.DeleteEmployee, orgOid, employeeOid);
    }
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
  }
}
