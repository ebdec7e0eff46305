/*
 * Backs a catalog screen for one service: it takes the service from serialized JSON, from the
 * shared common-object store, or from the online catalog, then exposes its subservices as a
 * search-filtered list and as two groups. Init must run before ViewLoaded, which fetches online
 * only when Init left CatalogService null. Assigning CatalogService resets the search text and
 * regroups the subservices, so every later list binding reflects the new service. Commands open a
 * subservice screen, the support screen, or the headset route, all keyed by the service's EpguId
 * kept in _passportEpguId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Network.Reachability;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Utilities;
using MetricaParameter = SolnoLor.Utilities.MetricaParameter;
using SolnoLor.Common.ViewModels.Support;
using CommonStrings = SolnoLor.Utilities.CommonStrings;

namespace SolnoLor.Common.ViewModels
{
    public class CatalogServiceViewModel : BusyCapableViewModel
    {
		private readonly ICatalogContentProvider _catalogContentProvider;
        private MvxCommand<CatalogSubservice> _selectSubserviceCommand;
        private MvxCommand _goToSupportCommmand;
        private MvxCommand _supportCommand;

	    /// <summary>
	    /// Kept in step with SubservicesFiltered, OnlineServices and OfflineServices only through
	    /// the CatalogService setter.
	    /// </summary>
	    private CatalogService _catalogService;
        private string _passportEpguId;
        private string _departmentId;
        private string _searchText;
        private string _serviceId;
        private bool _isOnline;
	    
        private List<CatalogSubservice> _onlineServices;
        private List<CatalogSubservice> _offlineServices;
        private readonly string _pageTitle = StringResources.Service;

		public CatalogServiceViewModel(ICatalogContentProvider catalogContentProvider)
		{
			_catalogContentProvider = catalogContentProvider;
		}

	    public CatalogService CatalogService
	    {
	        get { return _catalogService; }
	        // The search is cleared before SubservicesFiltered is raised, so bindings get the full
	        // list; FilterServicesByOnline then rebuilds both groups, including empty groups when
	        // value is null.
	        set
	        {
	            _catalogService = value;
                SearchText = string.Empty;
	            RaisePropertyChanged(() => CatalogService);
                RaisePropertyChanged(() => SubservicesFiltered);
                FilterServicesByOnline();
	        }
	    }

        public bool IsOnline
	    {
	        get { return _isOnline; }
            set 
            { 
                _isOnline = value;

                RaisePropertyChanged(() => IsOnline);
            }
	    }

        public ICommand SelectSubserviceCommand
        {
            get
            {
                _selectSubserviceCommand = _selectSubserviceCommand ?? new MvxCommand<CatalogSubservice>(DoSelectSubserviceCommand);

                return _selectSubserviceCommand;
            }
        }


	    public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);

                return _supportCommand;
            }
        }

        /// <summary>
        /// Returns null until a service with a Services list is set. The match ignores case by
        /// lowering both sides, and empty search text matches every title; for example "Passport"
        /// matches "pass".
        /// </summary>
        public List<CatalogSubservice> SubservicesFiltered
	    {
	        get
	        {
	            if (_catalogService == null || _catalogService.Services == null)
	            {
                    return null;
	            }

                var result = _catalogService.Services.Where(x => x.Title.ToLower().Contains(_searchText.ToLower())).ToList();
	                
                return result;
	        }
	    }

        /// <summary>
        /// Holds subservices with an electronic queue or online availability; rebuilt, not edited,
        /// on each CatalogService change.
        /// </summary>
        public List<CatalogSubservice> OnlineServices
        {
            get { return _onlineServices; }
        }

        public List<CatalogSubservice> OfflineServices
        {
            get { return _offlineServices; }
        }


        public string SearchText
        {
            get { return _searchText; }

            set
            {
                _searchText = value;
                RaisePropertyChanged(() => SearchText);
                RaisePropertyChanged(() => SubservicesFiltered);
            } 
        }

        public override string PageTitle
	    {
	        get { return _pageTitle; }
	    }

        void DoSupportCommand()
        {
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Null } }
            });
            ShowViewModel<SupportViewModel>();
        }

        /// <summary>
        /// A null subservice is ignored. The passport id sent to the next screen joins this
        /// service's EpguId and the subservice's EpguId.
        /// </summary>
        private void DoSelectSubserviceCommand(CatalogSubservice subservice)
        {
            if (subservice != null)
            {
                var service = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(subservice);
                ShowViewModel<CatalogSubserviceViewModel>(new { subserviceId = subservice.Id, passportServieId = "{0}_{1}".F(_passportEpguId, subservice.EpguId) });
            }
        }

        /// <summary>
        /// A non-empty serviceJson wins over the common-object store; if neither supplies a
        /// service, CatalogService stays null and ViewLoaded loads it online. isOnline goes to the
        /// field directly, so no IsOnline change is raised here.
        /// </summary>
        public void Init(string serviceId, bool isOnline, string serviceJson, string departmentId)
	    {
	        _serviceId = serviceId;
            _departmentId = departmentId;

	        _isOnline = isOnline;
	        
            var commonObjectsService = Mvx.Resolve<ICommonObjectsService>();
            if (serviceJson.HasValue())
            {
                CatalogService = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<CatalogService>(serviceJson);
                _passportEpguId = CatalogService.EpguId;
                return;
            }
	        if (commonObjectsService.Contains<CatalogService>())
	        {
	            CatalogService = commonObjectsService.GetObject<CatalogService>();
                _passportEpguId = CatalogService.EpguId;
            }
	    }

		/// <summary>
		/// DataLoaded runs whether the service came from Init or from the online load, including
		/// when that load found nothing.
		/// </summary>
		public override async void ViewLoaded()
		{
		    base.ViewLoaded();
            if (CatalogService == null)
            {
                await GetCachedOrOnlineService();
            }
            DataLoaded();
		}

	    private async Task GetCachedOrOnlineService()
	    {
	        ShowIndicator(StringResources.Loading);
	        {
	            try
	            {
	                // When the host is unreachable nothing is fetched and the indicator is simply
	                // hidden, leaving CatalogService null.
	                if (CatalogService == null && Mvx.Resolve<IMvxReachability>().IsHostReachable("http://www.gosuslugi.ru/"))
	                {
	                    var response = await _catalogContentProvider.GetOnlineServices(Helpers.Settings.RegionEntry.Code, _departmentId);
	                    // ViewLoaded is handed to CheckServiceResponse together with the error
	                    // text for an unavailable service.
	                    if (CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_FrguService))
	                    {
	                        // If no item has the requested id, CatalogService becomes null, which
	                        // still empties both groups, and the ?. keeps _passportEpguId null
	                        // instead of throwing.
	                        CatalogService = response.Data.Items.FirstOrDefault(x => x.Id == _serviceId);
	                        _passportEpguId = CatalogService?.EpguId;
	                    }
	                }
                    
	            }
	            catch
	            {
	                // Any failure in the request or lookup shows an error and closes the screen;
	                // HideIndicator below still runs afterwards.
	                OnError(StringResources.CatalogServiceLoadingError);
	                Close(this);
	            }
	        }
	        HideIndicator();
	    }

        private void FilterServicesByOnline()
	    {
	        _onlineServices = new List<CatalogSubservice>();
	        _offlineServices = new List<CatalogSubservice>();
	        // A null service or Services list yields two empty groups instead of an exception.
	        foreach (var catalogSubservice in _catalogService?.Services ?? Enumerable.Empty<CatalogSubservice>())
	        {
	            if (catalogSubservice.HasEqueue || catalogSubservice.Online)
	            {
	                OnlineServices.Add(catalogSubservice);
	            }
	            else
	            {
	                OfflineServices.Add(catalogSubservice);
	            }
	        }

	        // Only the final item of each group gets IsLast set, so views can style the group's
	        // end.
	        if (OnlineServices.Any())
	        {
	            OnlineServices.Last().IsLast = true;
	        }

            if (OfflineServices.Any())
	        {
	            OfflineServices.Last().IsLast = true;
	        }


	        RaisePropertyChanged(() => OnlineServices);
	        RaisePropertyChanged(() => OfflineServices);
        }

        /// <summary>
        /// The passed parameter is ignored; the route always carries this screen's passport EpguId.
        /// </summary>
        protected override void DoHeadsetCommand(string parameter)
	    {
	        base.DoHeadsetCommand($"CatalogService?serviceEpguId={_passportEpguId}");
	    }
    }
}
