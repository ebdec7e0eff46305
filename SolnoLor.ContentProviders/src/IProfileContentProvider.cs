/*
 * Contract for the user profile: personal data, contacts, documents, addresses, vehicles of the
 * user and of organisations, account verification, payment instruments, region, avatar and checks
 * on snils, ogrnip and ogrn. Each call returns a task of BaseServiceResponse, typed by its payload
 * where there is one.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Map;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Tutorial.Registration;

namespace SolnoLor.ContentProviders
{
    public interface IProfileContentProvider
    {
        Task<BaseServiceResponse<PersonalData>> GetPersonalData(string userOid);
        Task<BaseServiceResponse<PersonalData>> SetPersonalData(PersonalData pesonalData, string userOid);
        /// <summary>
        /// SetInn takes the ETag of the personal data rather than the whole object.
        /// </summary>
        Task<BaseServiceResponse<PersonalData>> SetInn(string inn, string personalDataETag, string userOid);
        Task<BaseServiceResponse<PersonalDataContactsResult>> GetContactsData(string userOid);
        /// <summary>
        /// Create-or-update calls for contacts, documents and addresses take the parent's ETag,
        /// while their delete calls take none.
        /// </summary>
        Task<BaseServiceResponse<PersonalContact>> CreateOrUpdateContact(PersonalContact data, string userOid, string parentETag);
        Task<BaseServiceResponse> DeleteContact(PersonalContact data, string userOid);
        /// <summary>
        /// Confirming a mobile contact takes the code as a separate argument next to the contact.
        /// </summary>
        Task<BaseServiceResponse<PersonalContact>> ApproveMobileContact(PersonalContact data, string userOid, string code);
        Task<BaseServiceResponse<Documents>> GetDocuments(string userOid);
        Task<BaseServiceResponse<Document>> CreateOrUpdateDocument(Document document, string userOid, string parentETag);
        Task<BaseServiceResponse> DeleteDocument(Document document, string userOid);
        Task<BaseServiceResponse<Addresses>> GetAddresses(string userOid);
        Task<BaseServiceResponse<Address>> CreateOrUpdateAddress(Address address, string userOid, string parentETag);
        Task<BaseServiceResponse> DeleteAddress(Address address, string userOid);
        /// <summary>
        /// Verification is split into three calls: one taking the data, one asking status by
        /// requestId alone, and a correction that needs both userOid and requestId.
        /// </summary>
        Task<BaseServiceResponse<PersonalDataVerificationResult>> VerificateAccount(PersonalData userData, string userOid);
        Task<BaseServiceResponse<PersonalDataVerificationCheckResult>> GetVerificationProcessStatus(string requestId);
        Task<BaseServiceResponse<PersonalDataVerificationResult>> VerificationCorrection(string userOid, string requestId);
        Task<BaseServiceResponse<Vehicles>> GetVehicles(string userOid);
        /// <summary>
        /// Only creating a vehicle takes a parentETag; updating and deleting do not, and the Org
        /// variants swap userOid for organisationOid.
        /// </summary>
        Task<BaseServiceResponse<Vehicle>> CreateVehicle(Vehicle data, string userOid, string parentETag);
        Task<BaseServiceResponse<Vehicle>> UpdateVehicle(Vehicle data, string userOid);
        Task<BaseServiceResponse> DeleteVehicle(Vehicle data, string userOid);
        Task<BaseServiceResponse<Vehicle>> CreateOrgVehicle(Vehicle data, string organisationOid, string parentETag);
        Task<BaseServiceResponse<Vehicle>> UpdateOrgVehicle(Vehicle data, string organisationOid);
        Task<BaseServiceResponse> DeleteOrgVehicle(Vehicle data, string organisationOid);
        /// <summary>
        /// These payment and region calls take no user id at all.
        /// </summary>
        Task<BaseServiceResponse<PaymentInstrumentsResponse>> GetPaymentInstruments();
        Task<BaseServiceResponse<CardsResponse>> DeleteInstrument(long payInstrumentId);
        Task<BaseServiceResponse> SaveUserRegion(string regionId);
        Task<BaseServiceResponse<UserRegion>> GetUserRegion();
        /// <summary>
        /// All three arguments are optional, so DetectRegion() with none is a valid call.
        /// </summary>
        Task<BaseServiceResponse<DetectRegionResult>> DetectRegion(string regionId = null, double? latitude = null, double? longitude = null);
        Task<BaseServiceResponse<SnilsState>> CheckSnils(string snils);
        /// <summary>
        /// The avatar goes as raw bytes with a file name, and GetAvatarSource returns raw bytes
        /// back.
        /// </summary>
        Task<BaseServiceResponse<AvatarResponse>> SetAvatar(string userOid, string filename, byte[] avatar);
        Task<BaseServiceResponse> DeleteAvatar(string userOid);
        Task<BaseServiceResponse<byte[]>> GetAvatarSource(string userOid);
        /// <summary>
        /// Paging defaults to page 1 of 30 items; both are nullable, so null can be passed
        /// explicitly.
        /// </summary>
        Task<BaseServiceResponse<Vehicles>> GetVehiclesOrg(string orgId, int? page = 1, int? pageSize = 30);
        Task<BaseServiceResponse<HasOrgsData>> CheckHasOrgs(string userOid);
        Task<BaseServiceResponse<RegistrationIpData>> RegisterIp(string personOid, string ogrnip, string inn);
        Task<BaseServiceResponse<CheckIpInOgripData>> CheckIpInOgrnip(string personOid);
        Task<BaseServiceResponse<CheckOrgnExistData>> CheckOgrnExist(string personOid, string ogrn);
        Task<BaseServiceResponse<PostConfirmEmailResult>> ConfirmEmail(string userOid, string verifyId);
        Task<BaseServiceResponse<ProfileConfig>> GetConfig();
        Task<BaseServiceResponse<UserData>> GetUserData();
        Task<BaseServiceResponse<List<UserUiks>>> GetUserUiks();
    }
}
