/*
 * Loads informer data for the current session user from the informers content provider in two
 * forms, a short summary and the full common response. It tracks a separate status for each and
 * writes results into the InformersContainer, which is resolved from MvvmCross on every call.
 * Handlers of DataLoadedShort and DataLoaded receive the raw response before the status is
 * updated. The short load is skipped within a minute of the last non-null short response. The full
 * load always calls the provider but passes forceUpdate only when more than a minute has passed
 * since the last forced fetch, or when the caller asks for it.
 */
using System;
using SolnoLor.ContentProviders.Face;
using System.Threading.Tasks;
using System.Linq;
using SolnoLor.Common.ViewModels.Entities;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Security;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Common.ViewModels.Entities
{
    public class InformersDataProvider
    {
        private readonly IInformersContentProvider _informersContentProvider;
        private InformersContainer _informersContainer;
        private readonly ICommonObjectsService _commonObjectsService;
        /// <summary>
        /// Both handlers run before Status or StatusLite is derived from the response, so they
        /// still see the previous status.
        /// </summary>
        public EventHandler<BaseServiceResponse<InformerShortResponse>> DataLoadedShort;
        public EventHandler<BaseServiceResponse<InformersCommonResponse>> DataLoaded;

        /// <summary>
        /// Starts two days back so the first LoadData call forces an update.
        /// </summary>
        internal DateTime LastCheckTime { get; set; } = DateTime.Now.AddDays(-2);
        public virtual ServiceInformerStatus Status { get; set; } = ServiceInformerStatus.None;
        /// <summary>
        /// Starts two days back so the first LoadDataShort call is not throttled; it advances on
        /// any non-null short response, including one that carries an error.
        /// </summary>
        private DateTime LastCheckTimeLite { get; set; } = DateTime.Now.AddDays(-2);
        public virtual ServiceInformerStatus StatusLite { get; set; } = ServiceInformerStatus.None;

        public InformersDataProvider()
        {
            _informersContentProvider = Mvx.Resolve<IInformersContentProvider>();
            _commonObjectsService = Mvx.Resolve<ICommonObjectsService>();
        }

        /// <summary>
        /// Copied from Data.IsFromLocalCache of the last non-null full response; false when Data is
        /// null.
        /// </summary>
        public bool _isFromLocalCache { get; private set; }
        /// <summary>
        /// Cleared when the one-minute window has passed and set when a full response carries an
        /// error.
        /// </summary>
        public bool _isLastHasError { get; private set; }

        /// <summary>
        /// True when the common objects service returns a non-null object of type T.
        /// </summary>
        private bool TryGetFromCache<T>(out T data) where T : BaseResponse
        {
            data = _commonObjectsService.GetObject<T>();

            return data != null;
        }

        public async Task LoadDataShort()
        {
            _informersContainer = Mvx.Resolve<InformersContainer>();

            // Skipped while StatusLite is already Loading; None or InitLoading is switched to
            // Loading before the request.
            if (StatusLite != ServiceInformerStatus.Loading || StatusLite == ServiceInformerStatus.Error)
            {
                if (StatusLite == ServiceInformerStatus.None || StatusLite == ServiceInformerStatus.InitLoading)
                    StatusLite = ServiceInformerStatus.Loading;
                try
                {
                    if ((DateTime.Now - LastCheckTimeLite) < TimeSpan.FromMinutes(1))
                        return;

                    if (StatusLite == ServiceInformerStatus.Error)
                        StatusLite = ServiceInformerStatus.Loading;
                    
                    BaseServiceResponse<InformerShortResponse> response =  await _informersContentProvider.GetShortInformers(Session.Instance.UserId);

                    // Cleared once the request returns, whether or not a response came back.
                    Settings.NeedResetInformersOrder = false;

                    if (response != null)
                    {
                        // Handlers run before RaiseInformers and before the container's Result and
                        // Error are updated.
                        DataLoadedShort?.Invoke(this, response);

                        _informersContainer.RaiseInformers();

                        if(response.Data != null)
                            _informersContainer.Result = response.Data.Result;

                        LastCheckTimeLite = DateTime.Now;

                        // The response-level error wins over Data's. The code "6001" sets the full
                        // Status to NotActive and any other code sets it to Error, while
                        // StatusLite always becomes Error.
                        if (response.HasError || response.Data != null && response.Data.HasError)
                        {
                            var error = response.HasError ? response.Error : response.Data.Error;
                            _informersContainer.Error = error;

                            Status = error.Code.Equals("6001") ? ServiceInformerStatus.NotActive : ServiceInformerStatus.Error;
                            StatusLite = ServiceInformerStatus.Error;
                        }
                        else
                        {
                            StatusLite = ServiceInformerStatus.Ok;
                            _informersContainer.Error = null;
                        }
                    }

                }
                catch (Exception ex)
                {
                    StatusLite = ServiceInformerStatus.Error;
                }
            }
        }


        public async Task LoadData(bool forceUpdate = false)
        {
            _informersContainer = Mvx.Resolve<InformersContainer>();

            if (Status != ServiceInformerStatus.Loading || Status == ServiceInformerStatus.Error)
            {
                if (Status == ServiceInformerStatus.None || Status == ServiceInformerStatus.InitLoading)
                    Status = ServiceInformerStatus.Loading;
                try
                {
                    if (Status == ServiceInformerStatus.Error)
                        Status = ServiceInformerStatus.Loading;
                    
                    // Once more than a minute has passed since the last forced fetch, this call
                    // forces an update and resets the last-error flag.
                    if((DateTime.Now - LastCheckTime) > TimeSpan.FromMinutes(1))
                    {
                        forceUpdate = true;
                        _isLastHasError = false;
                    }

                    BaseServiceResponse<InformersCommonResponse> response;

                    response = await _informersContentProvider.GetCommonInformers(Session.Instance.UserId, forceUpdate);

                    if (response != null)
                    {
                        _isFromLocalCache = response.Data?.IsFromLocalCache ?? false;

                        if (response.Data?.Settings != null)
                            _informersContainer.InformerSettings = response.Data.Settings;

                        DataLoaded?.Invoke(this, response);

                        if (response.HasError || response.Data != null && response.Data.HasError)
                        {
                            // Takes Data.Error only when the response itself has an error and Data
                            // carries one; in every other case response.Error is used.
                            var error = response.HasError && response.Data?.Error != null ? response.Data.Error : response.Error;

                            _informersContainer.Error = error;

                            Status = error.Code.Equals("6001") ? ServiceInformerStatus.NotActive : ServiceInformerStatus.Error;
                            _isLastHasError = true;
                        }
                        else
                        {
                            Status = ServiceInformerStatus.Ok;
                            _informersContainer.Error = null;
                        }

                        // Runs after the status is set, for both error and success.
                        _informersContainer.InvokeDataLoaded(DebtType.All);

                        // Only forced fetches advance LastCheckTime, so the window is measured
                        // from the last forced request, including ones the caller forced.
                        if(forceUpdate)
                            LastCheckTime = DateTime.Now;
                    }

                }
                catch (Exception ex)
                {
                    // LastCheckTime is not advanced here, so the next call after the window forces
                    // again.
                    Status = ServiceInformerStatus.Error;
                }
            }
        }
    }

    /// <summary>
    /// Data for one row of a profile list: the texts to show, an image path fragment and the action
    /// run when the row is opened.
    /// </summary>
    public class ProfileListItem
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public Action Open { get; set; }
        public string ImageUrlPart { get; set; }
    }
}
