/*
 * Profile operations run as async calls: personal data, contacts, documents, addresses, identity
 * verification, vehicles, payment instruments, region, avatar, organisation checks and email
 * confirmation. Each call builds a fresh SAL request object, optionally attaches RestSharp
 * parameters (query string, URL segment, body or JSON entries), awaits Execute and returns the
 * BaseServiceResponse it yields. The class keeps no state, so its methods can be called in any
 * order. The only chained calls are GetPersonalData, which calls GetAvatar, and GetAvatarSource,
 * which issues a second request built from the first response. Beyond those two, only the
 * organisation vehicle writes alter a response, rewriting error text from the returned data.
 */
using System.Net;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Base;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Map;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Tutorial.Registration;
using SolnoLor.SAL;
using SolnoLor.SAL.Requests.Map;
using SolnoLor.SAL.Requests.Profile;
using SolnoLor.SAL.Requests.Tutorial.Registration;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using RestSharp.Portable;

namespace SolnoLor.ContentProviders
{
    /// <summary>
    /// Collection reads attach embed=(elements) as a query parameter. Writes to existing
    /// collections take the caller's parentETag, and only the create paths pass it on.
    /// </summary>
    public class ProfileContentProvider : BaseContentProvider, IProfileContentProvider
    {
        public async Task<BaseServiceResponse<PersonalData>> GetPersonalData(string userOid)
        {
            // An empty or null userOid returns a null response rather than one carrying an Error,
            // so callers must null-check the awaited result before reading HasError.
            if (string.IsNullOrEmpty(userOid))
                return null;
            var requestResult = await new PersonalDataRequest(userOid).Execute();
            // The avatar lookup runs after the personal data request has finished and runs even if
            // that request failed, so a failed profile read still costs a second round trip.
            var avatarResponse = await GetAvatar(userOid);
            if ((avatarResponse?.Data != null) && (avatarResponse.Data.Url.HasValue()))
            {
                // The avatar URL is joined with no separator: for a returned Url of "/42.png" the
                // result is RequestUrls.BaseValnozo + "useravatar/42.png". Avatar is only set when
                // both responses carry data, otherwise it keeps whatever the request deserialized.
                if (requestResult?.Data != null) requestResult.Data.Avatar = RequestUrls.BaseValnozo + "useravatar" + avatarResponse.Data.Url;
            }
            return requestResult;
        }

        public async Task<BaseServiceResponse<PersonalData>> SetPersonalData(PersonalData pesonalData, string userOid)
        {
            return await new PersonalDataSetRequest(pesonalData, userOid).Execute();
        }

        public async Task<BaseServiceResponse<PersonalData>> SetInn(string inn, string personalDataETag, string userOid)
        {
            // The entity carries only Inn and the caller's ETag; every other PersonalData property
            // keeps its default value when passed to the same request that SetPersonalData uses.
            var data = new PersonalData { Inn = inn, ETag = personalDataETag };
            return await new PersonalDataSetRequest(data, userOid).Execute();
        }

        public async Task<BaseServiceResponse<PersonalDataContactsResult>> GetContactsData(string userOid)
        {
            var request = new ContactsDataRequest(userOid);
            // Asks the service to embed the contact elements in the collection response instead of
            // returning them separately.
            var embed = new Parameter { Name = "embed", Value = "(elements)", Type = ParameterType.QueryString };
            return await request.Execute(embed);
        }

        public async Task<BaseServiceResponse<PersonalContact>> CreateOrUpdateContact(PersonalContact data, string userOid, string parentETag)
        {
           
            // Only hyphens are removed, and only for home and mobile phones: "912-345-67-89"
            // becomes "9123456789", while spaces, brackets and a leading plus stay. The caller's
            // object is changed in place, and a null Value on these types throws here.
            if (data.ContactType == Entities.Profile.PersonalContactType.HomePhone || data.ContactType == Entities.Profile.PersonalContactType.Mobile) {
                data.Value = data.Value.Replace("-", "");
            }
            
            // IsNew picks the request type; only creation receives parentETag, while updates go
            // out without it.
            if (data.IsNew)
                return await new CreateContactRequest(data, userOid, parentETag).Execute();
            
            return await new UpdateContactRequest(data, userOid).Execute();
        }

        public async Task<BaseServiceResponse> DeleteContact(PersonalContact data, string userOid)
        {
            return await new DeleteContactRequest(data, userOid).Execute();
        }

        public async Task<BaseServiceResponse<PersonalContact>> ApproveMobileContact(PersonalContact data, string userOid, string code)
        {
            var request = new ApproveMobileContactRequest(data, userOid);
            // The confirmation code goes in the query string, and a second, body-type parameter
            // with an application/json content type and no Value is passed alongside it.
            var param = new Parameter { Name = "code", Value = code, Type = ParameterType.QueryString };
            var codeParam = new Parameter { Type = ParameterType.RequestBody, ContentType = new MediaTypeHeaderValue("application/json") };
            return await request.Execute(param, codeParam);
        }

        public async Task<BaseServiceResponse<Documents>> GetDocuments(string userOid)
        {
            var request = new DocumentsRequest(userOid);
            var embed = new Parameter { Name = "embed", Value = "(elements)", Type = ParameterType.QueryString };
            return await request.Execute(embed);
        }

        public async Task<BaseServiceResponse<Document>> CreateOrUpdateDocument(Document document, string userOid, string parentETag)
        {
            // A document with an Id is sent with PUT and one without an Id with POST. For example,
            // Id = null gives POST, while Id = 17 gives PUT against the same request class.
            var httpMethod = document.Id.HasValue ? HttpMethod.Put : HttpMethod.Post;
            var request = new CreateOrUpdateDocumentRequest(parentETag, httpMethod);
            var data = new Parameter { Value = document, Type = ParameterType.RequestBody };
            // As a RestSharp UrlSegment, the value replaces the {user_id} placeholder in the
            // request's resource path rather than being sent as a query or body value.
            var userOidParam = new Parameter { Value = userOid, Type = ParameterType.UrlSegment, Name = "user_id" };
            return await request.Execute(data, userOidParam);
        }

        public async Task<BaseServiceResponse> DeleteDocument(Document document, string userOid)
        {
            var request = new DeleteDocumentRequest();
            var userOidParam = new Parameter { Value = userOid, Type = ParameterType.UrlSegment, Name = "user_id" };
            // document.Id is nullable; its value fills the {doc_id} segment as given, with no
            // check that it is set.
            var docIdParam = new Parameter { Value = document.Id, Type = ParameterType.UrlSegment, Name = "doc_id" };
            return await request.Execute(userOidParam, docIdParam);
        }

        public async Task<BaseServiceResponse<Addresses>> GetAddresses(string userOid)
        {
            var request = new GetAddressesRequest(userOid);
            var embed = new Parameter { Name = "embed", Value = "(elements)", Type = ParameterType.QueryString };
            return await request.Execute(embed);
        }

        public async Task<BaseServiceResponse<Address>> CreateOrUpdateAddress(Address address, string userOid, string parentETag)
        {
            // TempGuid is cleared on the caller's Address before sending, so the object stays
            // changed after the call even if the request fails.
            address.TempGuid = null;
            return await new CreateOrUpdateAddressRequest(address, userOid, parentETag).Execute();
        }

        public async Task<BaseServiceResponse> DeleteAddress(Address address, string userOid)
        {
            return await new DeleteAddressRequest(address, userOid).Execute();
        }

        public async Task<BaseServiceResponse<PersonalDataVerificationResult>> VerificateAccount(PersonalData userData, string userOid)
        {
            var request = new PersonalDataVerificationRequest(userOid);
            // The whole PersonalData object is supplied as the request body.
            var data = new Parameter { Name = "application/json", Value = userData, Type = ParameterType.RequestBody };
            return await request.Execute(data);
        }

        public async Task<BaseServiceResponse<PersonalDataVerificationCheckResult>> GetVerificationProcessStatus(string requestId)
        {
            return await new PersonalDataVerificationCheckRequest(requestId).Execute();
        }

        public async Task<BaseServiceResponse<PersonalDataVerificationResult>> VerificationCorrection(string userOid, string requestId)
        {
            var request = new VerificationCorrectionRequests();
            // Both identifiers are URL segments, filling {prn_oid} and {req_id} in the resource
            // path.
            var userIdParam = new Parameter { Name = "prn_oid", Value = userOid, Type = ParameterType.UrlSegment };
            var requestIdParam = new Parameter { Name = "req_id", Value = requestId, Type = ParameterType.UrlSegment };
            return await request.Execute(userIdParam, requestIdParam);
        }

        public async Task<BaseServiceResponse<Vehicles>> GetVehicles(string userOid)
        {
            var request = new GetVehiclesRequest(userOid);
            var embed = new Parameter { Name = "embed", Value = "(elements)", Type = ParameterType.QueryString };
            return await request.Execute(embed);
        }

        public async Task<BaseServiceResponse<Vehicle>> CreateVehicle(Vehicle data, string userOid, string parentETag)
        {
            // Like contacts, vehicle creation takes the parent ETag, while UpdateVehicle and
            // DeleteVehicle send only the vehicle and user id.
            return await new CreateVehicleRequest(data, userOid, parentETag).Execute();
        }

        public async Task<BaseServiceResponse<Vehicle>> UpdateVehicle(Vehicle data, string userOid)
        {
            return await new UpdateVehicleRequest(data, userOid).Execute();
        }

        public async Task<BaseServiceResponse> DeleteVehicle(Vehicle data, string userOid)
        {
            return await new DeleteVehicleRequest(data, userOid).Execute();
        }

        public async Task<BaseServiceResponse<Vehicle>> CreateOrgVehicle(Vehicle data, string organisationOid, string parentETag)
        {
            // Uses the organisation-scoped request classes, so the vehicle is attached to
            // organisationOid instead of a person.
            var result = await new CreateVehicleOrgRequest(data, organisationOid, parentETag).Execute();
            // For a 400 or an error whose code mentions VALNOZO, the message returned in the response
            // data replaces the generic error text, but only when both Message and Code are
            // present. A null Error.Code while HasError is set would throw here.
            if (result.HasError)
            {
                if (result.Error.Code.Equals("400") || result.Error.Code.Contains("VALNOZO"))
                {
                    if (result.Data?.Message != null && result.Data.Code != null)
                    {
                        result.Error.ErrorMessage = null;
                        result.Error.Message = result.Data.Message;
                        result.Error.Title = "Ошибка";
                    }
                }
            }
            return result;
        } 

        public async Task<BaseServiceResponse<Vehicle>> UpdateOrgVehicle(Vehicle data, string organisationOid)
        {
            var result = await new UpdateVehicleOrgRequest(data, organisationOid).Execute();
            // Applies the same error rewrite as CreateOrgVehicle: a 400 or VALNOZO code plus a
            // data Message and Code replaces the error text and title. A null Error.Code with
            // HasError set throws here as well.
            if (result.HasError)
            {
                if (result.Error.Code.Equals("400") || result.Error.Code.Contains("VALNOZO"))
                {
                    if (result.Data?.Message != null && result.Data.Code != null)
                    {
                        result.Error.ErrorMessage = null;
                        result.Error.Message = result.Data.Message;
                        result.Error.Title = "Ошибка";
                    }
                }
            }
            return result;
        } 


        public async Task<BaseServiceResponse> DeleteOrgVehicle(Vehicle data, string organisationOid)
        {
            // Unlike the two org writes above, deletion returns the response without any error
            // rewriting.
            return await new DeleteVehicleOrgRequest(data, organisationOid).Execute();
        }

        public async Task<BaseServiceResponse<PaymentInstrumentsResponse>> GetPaymentInstruments()
        {
            return await new PaymentInstrumentsRequest().Execute();
        }

        public async Task<BaseServiceResponse<CardsResponse>> DeleteInstrument(long payInstrumentId)
        {
            var request = new DeleteInstrumentRequest();
            var paymentInstrument = new JsonParameter();
            // The instrument id is sent as the single JSON entry payInstrumentId.
            paymentInstrument.AddEntry("payInstrumentId", payInstrumentId);
            return await request.Execute(paymentInstrument);
        }

        public async Task<BaseServiceResponse> SaveUserRegion(string regionId)
        {
            var request = new SaveUserRegionRequest();
            // The region id is sent as a PostOnly JSON parameter named
            // ParameterNames.Catalog.UserSelectedRegion; the response has no typed data.
            var paymentInstrument = new JsonParameter()
            {
                Type = ParameterType.PostOnly,
                Value = regionId,
                Name = ParameterNames.Catalog.UserSelectedRegion
            };
            return await request.Execute(paymentInstrument);
        }

        public async Task<BaseServiceResponse<DetectRegionResult>> DetectRegion(string regionId = null, double? latitude = null, double? longitude = null)
        {
            var request = new DetectRegionRequest();
            // This initial empty response is always replaced by one of the three branches below.
            BaseServiceResponse<DetectRegionResult> result = new BaseServiceResponse<DetectRegionResult>();

            // A non-empty regionId takes priority over coordinates. Coordinates are used only when
            // both are set: latitude 55.7 with longitude null falls through to a bare Execute()
            // with no parameters.
            if (!String.IsNullOrEmpty(regionId))
            {
                var parameter = new JsonParameter()
                {
                    Name = ParameterNames.Catalog.UserSelectedRegion,
                    Value = regionId,
                    Type = ParameterType.PostOnly,
                };

                result = await request.Execute(parameter);
            }
            else if (latitude.HasValue && longitude.HasValue)
            {
                // Latitude and longitude go as GetOrPost parameters under the map parameter names,
                // so the same request can carry them as query or form values.
                var latitudeParameter = new JsonParameter()
                {
                    Name = ParameterNames.Map.LatitudeFull,
                    Value = latitude,
                    Type = ParameterType.GetOrPost,
                };
                var longitudePaameter = new JsonParameter()
                {
                    Name = ParameterNames.Map.LongitudeFull,
                    Value = longitude,
                    Type = ParameterType.GetOrPost,
                };

                result = await request.Execute(latitudeParameter, longitudePaameter);
            }
            else
            {
                result = await request.Execute();
            }
            return result;
        }


        public async Task<BaseServiceResponse<SnilsState>> CheckSnils(string snils)
        {
            var request = new CheckSnilsRequest();
            // The SNILS value is passed as given, as a GetOrPost parameter named "snils", with no
            // local formatting or validation.
            var snilsQuery = new Parameter()
            {
                Type = ParameterType.GetOrPost,
                Value = snils,
                Name = "snils"
            };
            return await request.Execute(snilsQuery);
        }

        public async Task<BaseServiceResponse<AvatarResponse>> GetAvatar(string userOid)
        {
            return await new GetAvatarRequests(userOid).Execute();
        }

        public async Task<BaseServiceResponse<AvatarResponse>> SetAvatar(string userOid, string filename, byte[] avatar)
        {
            var request = new PostAvatarBodyRequest(userOid);
            // The MIME type comes from the extension of filename, so "me.jpg" and "me.png" produce
            // different content types for the same bytes. The part name and file name include
            // literal double quotes and do not use the caller's filename.
            var data = new FileParameter()
            {
                ContentType = new MediaTypeHeaderValue(FileHelper.GetMimeType(FileHelper.FileExtensionFromFileName(filename, true))),
                Value = avatar,
                Name = "\"square\"",
                FileName = "\"blob\""

            };
            return await request.Execute(data);
        }

        public async Task<BaseServiceResponse> DeleteAvatar(string userOid)
        {
            return await new DeleteAvatarBodyRequest(userOid).Execute();
        }

        public async Task<BaseServiceResponse<byte[]>> GetAvatarSource(string userOid)
        {
            BaseServiceResponse<byte[]> response = new BaseServiceResponse<byte[]>();
            var userData = await new GetAvatarSourceRequest(userOid).Execute();
            // The second request only runs when the first response is non-null, error-free and
            // carries a non-empty Url.
            if (userData != null && userData.Data != null && !userData.HasError && userData.Data.Url.HasValue()) {
                
                // The download URL is composed exactly as in GetPersonalData, BaseValnozo +
                // "useravatar" + Url, and that request's byte[] response is returned directly.
                return await new GetAvatarSourceBodyRequest(RequestUrls.BaseValnozo + "useravatar" + userData.Data.Url).Execute();
            } else {
                // Any failure of the first request, or a missing Url, yields a new 404 error
                // titled CommonStrings.ServiceNotAvailable; the original Error from the first
                // response is discarded.
                response.Error = new Error()
                {
                    Code = ((int)HttpStatusCode.NotFound).ToString(),
                    Title = CommonStrings.ServiceNotAvailable
                };
                return response;
            }
        }

        public async Task<BaseServiceResponse<Vehicles>> GetVehiclesOrg(string orgId, int? page = 1, int? pageSize = 30)
        {
            var request = new GetVehiclesRequest_Business(orgId);
            List<Parameter> paras = new List<Parameter>();
            // The page argument is sent as pageIndex; with the defaults the query carries
            // pageSize=30 and pageIndex=1 along with the embed parameter.
            paras.Add(new Parameter { Name = "pageSize", Value = pageSize, Type = ParameterType.QueryString });
            paras.Add(new Parameter { Name = "pageIndex", Value = page, Type = ParameterType.QueryString });
            paras.Add(new Parameter { Name = "embed", Value = "(elements)", Type = ParameterType.QueryString });
            return await request.Execute(paras.ToArray());
        }

        public async Task<BaseServiceResponse<HasOrgsData>> CheckHasOrgs(string userOid)
        {
            return await new CheckHasOrgsRequest(userOid).Execute();
        }

        public async Task<BaseServiceResponse<RegistrationIpData>> RegisterIp(string personOid, string ogrnip, string inn)
        {
            // personOid, ogrnip and inn all go into the request constructor, and the registration
            // result is returned unchanged.
            return await new RegistrationIpRequest(personOid, ogrnip, inn).Execute();
        }

        public async Task<BaseServiceResponse<CheckIpInOgripData>> CheckIpInOgrnip(string personOid)
        {
            return await new CheckIpInOgripRequest(personOid).Execute();
        }

        public async Task<BaseServiceResponse<CheckOrgnExistData>> CheckOgrnExist(string personOid, string ogrn)
        {
            // personOid is given to the constructor, while ogrn travels as a separate named
            // parameter with no explicit parameter type.
            return await new CheckOgrnExistRequest(personOid).Execute(new Parameter() { Name = "ogrn", Value = ogrn});
        }

        public async Task<BaseServiceResponse<PostConfirmEmailResult>> ConfirmEmail(string userOid, string verifyId)
        {
            var request = new PostConfirmEmailRequest();
            // Both values fill URL segments, {prn_oid} and {verify_id}; no body is attached.
            return await request.Execute(
                new Parameter { Name = "prn_oid", Value = userOid, Type = ParameterType.UrlSegment },
                new Parameter { Name = "verify_id", Value = verifyId, Type = ParameterType.UrlSegment });
        }

        /// <summary>
        /// This read and the three that follow take no arguments and return their request's
        /// response unchanged.
        /// </summary>
        public async Task<BaseServiceResponse<ProfileConfig>> GetConfig()
        {
            return await new ProfileConfigRequest().Execute();
        }

        public async Task<BaseServiceResponse<UserData>> GetUserData()
        {
            return await new GetUserDataRequest().Execute();
        }

        public async Task<BaseServiceResponse<UserRegion>> GetUserRegion()
        {
            return await new GetUserRegionRequest().Execute();
        }

        public async Task<BaseServiceResponse<List<UserUiks>>> GetUserUiks()
        {
            return await new GetUserUiksRequest().Execute();
        }
    }
}
