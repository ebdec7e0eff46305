/*
 * Builds a GET for an organisation's employee list. The org id is formatted into
 * RequestUrls.Employee.List each time Url is read.
 */
using SolnoLor.Utilities;
using System.Collections.Generic;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.SAL.Requests.Profile
{
  public class EmployeeListRequest : GetValnozoRequestBase<EmployeeList>
  {
    #region Private members
    private string _orgOid;
    #endregion 

    #region Constructor 
    public EmployeeListRequest(string orgOid)
    {
      this._orgOid = orgOid;
    }
    #endregion

    #region Public
    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Employee.List, _orgOid);
      }
    }
    #endregion
  }
}
