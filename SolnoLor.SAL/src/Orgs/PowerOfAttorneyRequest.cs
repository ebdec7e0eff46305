/*
 * Builds a GET for the power of attorney data of one person.
 */
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orgs;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orgs
{
  public class PowerOfAttorneyRequest : GetValnozoRequestBase<PowerOfAttorneyDataList>
  {
    #region Private members
    private string _personOid;
    #endregion 

    #region Constructor 
    public PowerOfAttorneyRequest(string personOid)
    {
      _personOid = personOid;
    }
    #endregion 

    #region Public
    /// <summary>
    /// Formats the person id into RequestUrls.Employee.FindPowerOfAttorney on every read instead of
    /// storing the result.
    /// </summary>
    public override string Url
    {
      get
      {
        return string.Format(RequestUrls.Employee.FindPowerOfAttorney, _personOid);
      }
    }
    #endregion
  }
}
