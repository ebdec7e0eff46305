/*
 * Builds a GET for an organisation's filtered employee list. The org id is formatted into
 * RequestUrls.Employee.Filtered on every read.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Orgs;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
  public class FilteredEmplListRequest : GetValnozoRequestBase<EmployeeList>
  {
    #region Private members
    private string _orgOid;
    #endregion 

    #region Constructor 
    public FilteredEmplListRequest(string orgOid)
    {
      _orgOid = orgOid;
    }
    #endregion

    #region Public

    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Employee.Filtered, _orgOid);
      }
    }
    #endregion

  }
}
