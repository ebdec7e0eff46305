/*
 * Serves the user's profile data from an in-memory object cache kept by ICommonObjectsService. On
 * a miss it fetches from the profile provider and stores the result in that cache. Personal data
 * and addresses use the user id captured at construction, while documents and vehicles read
 * Settings.ValnozoOid on every call. CheckVerificationState polls a pending verification; when it
 * ends, the method drops and reloads the cached personal data and then publishes a message so
 * listeners refresh. On failure, some loaders return null and others throw.
 */
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using SolnoLor.Common.Messages;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities;
using SolnoLor.ContentProviders;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Extensions;
using CustomServices = SolnoLor.Entities.CustomServices;

namespace SolnoLor.Common.Component
{
    public class ProfileComponent : IProfileComponent
    {
        protected readonly IProfileContentProvider _profileContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IMvxMessenger _mvxMessenger;
        /// <summary>
        /// Captured once in the constructor. If Settings.ValnozoOid changes later, GetPersonalData
        /// and GetAddresses keep requesting data for the earlier value.
        /// </summary>
        private readonly string _valnozoOid;

        public ProfileComponent(ICommonObjectsService commonObjectsService, IProfileContentProvider profileContentProvider, IMvxMessenger mvxMessenger)
        {
            _profileContentProvider = profileContentProvider;
            _commonObjectsService = commonObjectsService;
            _mvxMessenger = mvxMessenger;
            _valnozoOid = Settings.ValnozoOid;
        }

        /// <summary>
        /// Reads a stored flag directly. CheckVerificationState never changes it.
        /// </summary>
        public bool IsVerificationInProgress
        {
            get
            {
                return Settings.VerifiсationInProgress;
            }
        }

        /// <summary>
        /// Returns NotStarted when there is no stored request id, when the status call fails, or
        /// when either the personal-info or the SNILS step is missing. Success on both steps gives
        /// Success, Failed or Expired on either step gives Failed, and anything else gives
        /// InProgress. Only the two final outcomes clear the request id, so InProgress polls the
        /// same request on the next call.
        /// </summary>
        public async Task<PersonalDataVerificationStatus> CheckVerificationState()
        {
            string reqId = Settings.VerificationRequestId;
            if (!string.IsNullOrEmpty(reqId))
            {
                var resp = await _profileContentProvider.GetVerificationProcessStatus(reqId);
                if (!resp.HasError && resp.Data != null)
                {
                    var personalInfoStatus = resp.Data.FlowDetails.FirstOrDefault(x => x.Name == VerificationDocument.PersonalInfo);
                    var snilsInfoStatus = resp.Data.FlowDetails.FirstOrDefault(x => x.Name == VerificationDocument.SnilsInfo);
                    if (personalInfoStatus != null && snilsInfoStatus != null)
                    {
                        if (personalInfoStatus.Status == VerificationStatus.Success && snilsInfoStatus.Status == VerificationStatus.Success)
                        {
                            // The cached PersonalData is removed first so that GetPersonalData
                            // refetches from the server. The message is published only after the
                            // fresh copy is cached, so listeners read the updated data.
                            Settings.VerificationRequestId = null;

                            _commonObjectsService.Remove<Entities.PersonalData>();

                            await GetPersonalData();

                            _mvxMessenger.Publish(new VerificationUpdatePersonalDataMessage(this));

                            return PersonalDataVerificationStatus.Success;
                        }
                        else if (personalInfoStatus.Status == VerificationStatus.Failed ||
                            personalInfoStatus.Status == VerificationStatus.Expired ||
                            snilsInfoStatus.Status == VerificationStatus.Failed ||
                            snilsInfoStatus.Status == VerificationStatus.Expired)
                        {
                            Settings.VerificationRequestId = null;

                            _commonObjectsService.Remove<Entities.PersonalData>();

                            await GetPersonalData();

                            _mvxMessenger.Publish(new VerificationUpdatePersonalDataMessage(this));

                            return PersonalDataVerificationStatus.Failed;
                        }
                        else
                        {
                            return PersonalDataVerificationStatus.InProgress;
                        }
                    }
                }
            }
            return PersonalDataVerificationStatus.NotStarted;
        }

        /// <summary>
        /// A cache hit is wrapped in a new decorator without a network call. A provider error
        /// yields null and caches nothing. Any exception is traced and also returns null.
        /// </summary>
        public async Task<PersonalDataDecor> GetPersonalData()
        {
            try
            {
                PersonalDataDecor result = null;
                if (!TryGetFromCache(out PersonalData obj))
                {
                    var userProfile = await _profileContentProvider.GetPersonalData(_valnozoOid);
                    if (!userProfile.HasError)
                    {
                        _commonObjectsService.SetObject(userProfile.Data);
                        result = new PersonalDataDecor(userProfile.Data);
                    }
                }
                else
                {
                    result = new PersonalDataDecor(obj);
                }
                return result;
            }
            catch (Exception exc)
            {
                MvvmCross.Platform.Platform.MvxTrace.Trace(exc.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Follows the same cache-then-fetch flow as GetPersonalData, but exceptions are not
        /// caught. Null is returned on a provider error or when Elements is null. The container is
        /// cached even when Elements is null, so later calls return null from the cache branch
        /// without refetching.
        /// </summary>
        public async Task<List<AddressDecor>> GetAddresses()
        {
            List<AddressDecor> result = null;

            if (!TryGetFromCache(out Addresses obj))
            {
                var locations = await _profileContentProvider.GetAddresses(_valnozoOid);
                if (!locations.HasError)
                {
                    _commonObjectsService.SetObject(locations.Data);
                    if (locations.Data.Elements != null)
                    {
                        result = locations.Data.Elements.Select(x => new AddressDecor(x)).ToList();
                    }
                }
            }
            else
            {
                result = obj.Elements?.Select(x => new AddressDecor(x)).ToList();
            }

            return result;
        }

        /// <summary>
        /// A hit means the cache returned a non-null T. On a miss the out value is null.
        /// </summary>
        private bool TryGetFromCache<T>(out T data) where T : BaseResponse
        {
            var obj = _commonObjectsService.GetObject<T>();
            data = obj;
            return obj != null;
        }

        /// <summary>
        /// Unlike LoadDocuments, a failed fetch throws instead of returning null. Success is judged
        /// by userDocs.Data.HasError. The result joins Series and Number with no separator, so "AB"
        /// and "123" give "AB123". Null is returned when there is no driver licence or either part
        /// fails HasValue.
        /// </summary>
        public async Task<string> LoadDriverLicence()
        {
            var docs = _commonObjectsService.GetObject<Documents>();
            if (docs == null)
            {
                var userDocs = await _profileContentProvider.GetDocuments(Settings.ValnozoOid);
                if (userDocs != null && userDocs.Data != null && !userDocs.Data.HasError)
                {
                    docs = userDocs.Data;
                    _commonObjectsService.SetObjectIfRequiredType(userDocs);
                }
                else
                {
                    throw new Exception("Ошибка при получении данных");
                }
            }

            if (docs != null)
            {
                var license = docs.Elements.FirstOrDefault(x => x.Type == DocumentType.DriverLicence);

                if (license != null && license.Series.HasValue() && license.Number.HasValue())
                {
                    return license.Series + license.Number;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the cached Documents, or fetches and caches them. A failed fetch falls through
        /// and returns the null cache value. Exceptions are traced and also turned into null.
        /// </summary>
        public async Task<Entities.Profile.Documents> LoadDocuments()
        {
            try
            {
                var docs = _commonObjectsService.GetObject<Documents>();
                if (docs == null)
                {
                    var userDocs = await _profileContentProvider.GetDocuments(Settings.ValnozoOid);
                    
                    if (userDocs != null && userDocs.Data != null && !userDocs.Data.HasError)
                    {
                        docs = userDocs.Data;
                        _commonObjectsService.SetObjectIfRequiredType(docs);
                        return docs;
                    }
                }
                return docs;
            }
            catch (Exception exc)
            {
                MvvmCross.Platform.Platform.MvxTrace.Trace(exc.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Virtual, so subclasses can replace it. A failed fetch throws. Index is 1-based in
        /// element order, so three vehicles get Index 1, 2 and 3.
        /// </summary>
        public virtual async Task<List<CustomServices.Car>> LoadCarsInfo()
        {
            var vehicles = _commonObjectsService.GetObject<Vehicles>();
            if (vehicles == null)
            {
                var userVehicles = await _profileContentProvider.GetVehicles(Settings.ValnozoOid);
                if (userVehicles != null && userVehicles.Data != null && !userVehicles.Data.HasError)
                {
                    vehicles = userVehicles.Data;
                    _commonObjectsService.SetObjectIfRequiredType(userVehicles);
                }
                else
                {
                    throw new Exception("Ошибка при получении данных");
                }
            }

            if (vehicles != null)
            {
                var shortCars = new List<CustomServices.Car>();
                foreach (var item in vehicles.Elements)
                {
                    // Series and Number are concatenated, so "12" and "345" give "12345". A null
                    // RegCertificate makes both parts null, and concatenating them gives an empty
                    // string.
                    shortCars.Add(new CustomServices.Car { Index = shortCars.Count + 1, Number = item.NumberPlate, RegNumber = item.RegCertificate?.Series + item.RegCertificate?.Number ?? string.Empty });
                }

                return shortCars;
            }
            return null;
        }
    }
}
