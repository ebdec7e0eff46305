/*
 * Lists, updates, creates and deletes a user's vehicles on the VALNOZO host. Every URL comes from
 * formatting VehiclesFormat with the user's oid, and single-vehicle requests add "/" and the
 * vehicle id. Updates and deletes send the vehicle's own ETag, while creation sends the parent's
 * ETag.
 */
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;
using RestSharp.Portable;

namespace SolnoLor.SAL.Requests.Profile
{
    public class GetVehiclesRequest : GetValnozoRequestBase<Vehicles>
    {
        protected string _url;

        public GetVehiclesRequest(string userOid)
        {
            // The oid fills the {0} slot of VehiclesFormat.
            _url = string.Format(RequestUrls.Profile.VehiclesFormat, userOid);
        }

        public override string Url => _url;
    }

    public sealed class UpdateVehicleRequest : PostValnozoRequestBase<Vehicle>
    {
        private readonly string _url;

        public UpdateVehicleRequest(Vehicle data, string userOid)
        {
            // Create and update both ask the client to ignore the response status code, so
            // failures come back as responses.
            Client.IgnoreResponseStatusCode = true;
            ETag = data.ETag;
            // For vehicle id 5 the URL is the formatted list URL followed by "/5".
            _url = string.Format(RequestUrls.Profile.VehiclesFormat, userOid) + "/" + data.Id;
            Request.AddBody(data);
        }

        public override string Url => _url;
    }

    public sealed class CreateVehicleRequest : PostValnozoRequestBase<Vehicle>
    {
        private readonly string _url;

        public CreateVehicleRequest(Vehicle data, string userOid, string parentETag)
        {
            Client.IgnoreResponseStatusCode = true;
            // A new vehicle has no ETag yet, so the caller passes the parent collection's ETag.
            ETag = parentETag;
            _url = string.Format(RequestUrls.Profile.VehiclesFormat, userOid);
            Request.AddBody(data);
        }

        public override string Url => _url;
    }

    public sealed class DeleteVehicleRequest : DeleteValnozoRequestBase
    {
        private readonly string _url;

        public DeleteVehicleRequest(Vehicle data, string userOid)
        {
            ETag = data.ETag;
            // Deletes address the vehicle by id and send its own ETag.
            _url = string.Format(RequestUrls.Profile.VehiclesFormat, userOid) + "/" + data.Id;
            Request.AddBody(data);
        }

        public override string Url => _url;
    }
}
