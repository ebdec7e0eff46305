/*
 * Builds a DELETE for one organisation vehicle, addressed by appending the vehicle id to the org's
 * vehicles URL.
 */
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.SAL.Requests.Profile
{
  public sealed class DeleteVehicleOrgRequest : DeleteValnozoRequestBase
  {
    #region Private data
    private readonly string _url;

    #endregion

    #region Constructor
    public DeleteVehicleOrgRequest(Vehicle data, string organisationOid)
    {
      // Carries the vehicle's ETag on the base request.
      ETag = data.ETag;

      _url = string.Format(RequestUrls.Profile.VehiclesBusinessFormat, organisationOid) + "/" + data.Id;

      // The whole vehicle object is also attached as the body.
      Request.AddBody(data);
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
