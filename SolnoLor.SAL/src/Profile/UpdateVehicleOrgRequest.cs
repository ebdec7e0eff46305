/*
 * Builds a POST that updates an existing organisation vehicle, at the org vehicles URL followed by
 * the vehicle id.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.SAL.Requests.Profile
{
  public sealed class UpdateVehicleOrgRequest : PostValnozoRequestBase<Vehicle>
  {
    #region Private data
    private readonly string _url;
    #endregion

    #region Constructor
    public UpdateVehicleOrgRequest(Vehicle data, string organisationOid)
    {
      // Error status codes are returned to the caller, not thrown.
      Client.IgnoreResponseStatusCode = true;

      _url = string.Format(RequestUrls.Profile.VehiclesBusinessFormat, organisationOid) + "/" + data.Id;
      // Unlike creation, this converted body keeps the vehicle id.
      Request.AddBody(CreateUpdateVehicleRequestData.FromVehicle(data));
    }
    #endregion

    #region Public properties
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
