/*
 * Builds a POST that sets an employee's blocked flag. It reuses the employee update endpoint and
 * its body type.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Orgs;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class ChangeBlockingStatusRequest : PostValnozoRequestBase<EmployeeAttributes>
  {
    #region Private members
    private string _url;
    #endregion

    #region Constructor
    public ChangeBlockingStatusRequest(string orgOid, EmployeeAttributes employeeAttributes, bool newBlockingStatus)
    {
      // The employee's PrnOid picks the target. A null employeeAttributes throws here, before
      // anything else runs.
      _url = string.Format(RequestUrls.Employee.UpdateEmployee, orgOid, employeeAttributes.PrnOid);

      // Copies the current attributes, then overwrites only Blocked, so the other fields go out as
      // they were.
      var req = UpdateEmployeeRequestBody.FromAttributes(employeeAttributes);
      req.Blocked = newBlockingStatus;

      // Non-success status codes come back as responses instead of exceptions, so callers must
      // check the status themselves.
      Client.IgnoreResponseStatusCode = true;
      Request.AddBody(req);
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
