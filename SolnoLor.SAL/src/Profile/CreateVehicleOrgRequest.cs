/*
 * Builds a POST that adds a vehicle to an organisation, sending the converted vehicle as the body.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.SAL.Requests.Profile
{
  public sealed class CreateVehicleOrgRequest : PostValnozoRequestBase<Vehicle>
  {
    #region Private data
    private readonly string _url;
    #endregion

    #region Constructor
    public CreateVehicleOrgRequest(Vehicle data, string organisationOid, string parentETag)
    {
      // Error status codes are returned to the caller rather than thrown.
      Client.IgnoreResponseStatusCode = true;

      var request = CreateUpdateVehicleRequestData.FromVehicle(data);
      // Clears the id after conversion, so the new vehicle is sent without one. The update request
      // keeps it.
      request.Id = null;
     
      _url = string.Format(RequestUrls.Profile.VehiclesBusinessFormat, organisationOid);

      Request.AddBody(request);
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
