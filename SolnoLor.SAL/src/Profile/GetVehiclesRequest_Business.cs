/*
 * Reuses GetVehiclesRequest but, after the base constructor runs, replaces its URL with the
 * organisation's vehicles address.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Profile
{
  public class GetVehiclesRequest_Business : GetVehiclesRequest
  {
    #region Constructors
    public GetVehiclesRequest_Business(string orgId) : base(orgId)
    {
      _url = string.Format(RequestUrls.Profile.VehiclesBusinessFormat, orgId);
    }
    #endregion
  }
}
