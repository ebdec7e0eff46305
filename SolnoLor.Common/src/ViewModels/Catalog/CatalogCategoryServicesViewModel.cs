/*
 * Drives a catalog screen that lists one category's services (passports), its subcategories and
 * its regional services, with a search text that narrows all three lists. Init stores the
 * navigation parameters, and Activated loads data when a refresh is pending or the region in
 * Settings has changed, after first trying to auto-define the region from location. A top-level
 * category is fetched from the content provider, together with its regional services. A
 * subcategory arrives as JSON from a parent instance of this same view model and is only
 * deserialized. The loaded lists are kept as unfiltered sources and copied into the *Filtered
 * properties, which Filter later replaces with narrowed copies. Selecting a service asks the
 * provider for its sub-services and opens either the single sub-service or the service screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Region;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Utilities;
using LocationService = SolnoLor.Common.ServiceLogicLayers.LocationWatcher;

namespace SolnoLor.Common.ViewModels.Catalog
{
	public class CatalogCategoryServicesViewModel : BusyCapableViewModel
    {
        private readonly ICatalogContentProvider _catalogContentProvider;
        private CatalogCategory _category;
        private MvxCommand<CatalogCategory> _selectSubCategoryCommand;
        private MvxCommand<Passport> _selectServiceCommand;
        /// <summary>
        /// Unfiltered sources for the search; Activated fills them from Category, and Filter only
        /// reads them.
        /// </summary>
        private List<Passport> _passports = new List<Passport>();
        /// <summary>
        /// Backing field of RegionalServices. Activated assigns it directly, so no change
        /// notification is raised for RegionalServices itself.
        /// </summary>
        private List<Passport> _regionalServices = new List<Passport>();
        private List<CatalogCategory> _subCategories = new List<CatalogCategory>();

        private List<Passport> _passportsFiltered = new List<Passport>();
        private List<Passport> _regionalServicesFiltered = new List<Passport>();
        private List<CatalogCategory> _subCategoriesFiltered = new List<CatalogCategory>();

        private MvxCommand _changeRegionCommandCommand;
        private MvxCommand _goToSupportCommmand;
        private MvxCommand _supportCommand;

        private string _categoryCode;
        private string _serializedSubCategory;
        private string _searchText;
        private string _pageTitle;
        private string _regionId;
        /// <summary>
        /// Starts true so the first activation loads. It is cleared only after a successful
        /// top-level load, so a subcategory instance re-runs the location check and deserialization
        /// on every activation.
        /// </summary>
        private bool _needRefresh = true;
        private bool _isTopLevelCategory;
        private bool _isRegionDefined;

        public ICommand ChangeRegionCommand
        {
            get
            {
                // Created lazily on first access and reused afterwards; the other command
                // properties follow the same pattern.
                _changeRegionCommandCommand = _changeRegionCommandCommand ?? new MvxCommand(DoChangeRegionCommand);
                return _changeRegionCommandCommand;
            }
        }


        public bool IsRegionDefined
        {
            get { return _isRegionDefined; }
            set
            {
                _isRegionDefined = value;
                RaisePropertyChanged(() => IsRegionDefined);
            }
        }

        public string RegionID
        {
            get { return _regionId; }
        }

        public CatalogCategoryServicesViewModel(ICatalogContentProvider catalogContentProvider)
        {
            _catalogContentProvider = catalogContentProvider;
            _pageTitle = StringResources.Category;
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged(() => SearchText);
				// Filtering is started on a thread-pool task and is not awaited, so the setter
				// returns before the filtered lists are replaced.
				Task.Run(() => Filter(_searchText));
            }
        }

        public List<Passport> PassportsFiltered
        {
            get { return _passportsFiltered; }
            set
            {
                _passportsFiltered = value;
                RaisePropertyChanged(() => PassportsFiltered);
            }
        }
        public List<CatalogCategory> SubCategoriesFiltered
        {
            get { return _subCategoriesFiltered; }
            set
            {
                _subCategoriesFiltered = value;
                RaisePropertyChanged(() => SubCategoriesFiltered);
            }
        }
        public List<Passport> RegionalServicesFiltered
        {
            get { return _regionalServicesFiltered; }
            set
            {
                _regionalServicesFiltered = value;
                RaisePropertyChanged(() => RegionalServicesFiltered);
            }
        }

        /// <summary>
        /// Matching is a case-insensitive substring test against the trimmed, lowercased text. For
        /// example, " Pass " becomes "pass" and matches a ShortTitle of "Passport issue".
        /// Subcategories match on Title only; passports and regional services match on Descr or
        /// ShortTitle. Items whose tested fields are all null never match. An empty search keeps
        /// every item with non-null text, because Contains("") is true.
        /// </summary>
        private async void Filter(string searchText)
        {
            string searchTextTrimmed = searchText.ToLower().Trim();

            // The subcategory and passport lists are refreshed only while their filtered list is
            // non-null. The regional list is instead guarded by its source list.
            if (SubCategoriesFiltered != null)
            {
                SubCategoriesFiltered = _subCategories.Where(cat =>
                    cat.Title != null &&
                    (cat.Title.ToLower().Contains(searchTextTrimmed))).ToList();
            }

            if (PassportsFiltered != null)
            {
                PassportsFiltered = _passports.Where(psp =>
                    (psp.Descr != null &&
                     psp.Descr.ToLower().Contains(searchTextTrimmed)) ||
                    (psp.ShortTitle != null &&
                    psp.ShortTitle.ToLower().Contains(searchTextTrimmed))).ToList();
            }

            if (RegionalServices != null)
            {
                RegionalServicesFiltered = RegionalServices.Where(psp =>
                    (psp.Descr != null &&
                     psp.Descr.ToLower().Contains(searchTextTrimmed)) ||
                    (psp.ShortTitle != null &&
                    psp.ShortTitle.ToLower().Contains(searchTextTrimmed))).ToList();
            }
        }

        private void DoChangeRegionCommand()
        {
            // Passes this type's name as the source parameter of the region screen.
            ShowViewModel<RegionDetailsViewModel>(new {source = GetType().Name});
        }

        public override string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                _pageTitle = value;
                RaisePropertyChanged(() => PageTitle);
            }
        }

        public CatalogCategory Category
        {
            get { return _category; }
            set
            {
                _category = value;
                RaisePropertyChanged(() => Category);
            }
        }

        public List<Passport> RegionalServices
        {
            get { return _regionalServices; }
            set
            {
                _regionalServices = value;
                RaisePropertyChanged(() => RegionalServices);
            }
        }

        public bool IsTopLevelCategory
        {
            get { return _isTopLevelCategory; }
            set
            {
                _isTopLevelCategory = value;
                RaisePropertyChanged(() => IsTopLevelCategory);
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

        public ICommand SelectServiceCommand
        {
            get
            {
                _selectServiceCommand = _selectServiceCommand ?? new MvxCommand<Passport>(DoSelectServiceCommand);
                return _selectServiceCommand;
            }
        }

        public ICommand SelectSubCategoryCommand
        {
            get
            {
                _selectSubCategoryCommand = _selectSubCategoryCommand ?? new MvxCommand<CatalogCategory>(DoSelectSubCategoryCommand);
                return _selectSubCategoryCommand;
            }
        }

        protected override void DoHeadsetCommand(string parameter)
        {
            // Ignores the incoming parameter and builds the route from the current category code.
            base.DoHeadsetCommand($"CatalogCategoryServices?categoryCode={_categoryCode}");
        }

        private void DoSelectSubCategoryCommand(CatalogCategory category)
        {
            // The subcategory is passed as JSON together with the same category code and region
            // id. Because serializedSubCategory is non-empty, the new instance takes the
            // subcategory branch in Activated and makes no network request.
            string jsonCategory = SerializeHelper.SerializeToJson(category);
            ShowViewModel<CatalogCategoryServicesViewModel>(new
            {
                categoryCode = _categoryCode,
                regionId = _regionId,
                serializedSubCategory = jsonCategory
            });
        }

        private void DoSupportCommand()
        {
            // Reports the support-screen metric with the referer set to the Null constant before
            // navigating.
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters =
                {
                    {
                        MetrikaEvents.Params.Referer,
                        MetrikaEvents.SupportFormsParams.Null
                    }
                }
            });
            ShowViewModel<SupportViewModel>();
        }

        private async void DoSelectServiceCommand(Passport passport)
        {
            if (passport == null)
                return;

            // The indicator covers only the provider call and is hidden before the response is
            // checked.
            ShowIndicator();
            var response = await _catalogContentProvider.GetPassportServicesIds(passport.EpguId);

            HideIndicator();
            // On failure, the retry callback re-runs this method with the same passport.
            if (
                !CheckServiceResponse(response, () => DoSelectServiceCommand(passport),
                    CommonStrings.ServiceNotAvailable_FrguService))
                return;

            if (response.Data.Passport == null)
                return;

            var services = response.Data.Passport.Services;

            // With exactly one sub-service, the sub-service screen opens directly. Its composite
            // id joins the passport EpguId and the sub-service EpguId, so 10 and 3 give "10_3".
            if (services != null && services.Count == 1)
            {
                CatalogSubservice subservice = services.First();
                ShowViewModel<CatalogSubserviceViewModel>(new
                {
                    subserviceId = subservice.Id,
                    passportServieId = $"{response.Data.Passport.EpguId}_{subservice.EpguId}"
                });
            }
            else
            {
                // With no, null or several sub-services, the passport is converted to a
                // CatalogService and given the service list. It is then stored in
                // ICommonObjectsService and the service screen is opened by id.
                var service = (CatalogService)passport;
                if (service != null) service.Services = services;

                Mvx.Resolve<ICommonObjectsService>().SetObject(service);
                ShowViewModel<CatalogServiceViewModel>(new {serviceId = passport.Id});
            }

        }
        /// <summary>
        /// serializedSubCategory is kept only when non-empty. Otherwise the field stays null, which
        /// Activated treats as a top-level category.
        /// </summary>
        public void Init(string categoryCode, string regionId, string serializedSubCategory)
        {
            _categoryCode = categoryCode;
            _regionId = regionId;

            if (!string.IsNullOrEmpty(serializedSubCategory))
                _serializedSubCategory = serializedSubCategory;
        }

        public override async void Activated()
        {
            base.Activated();

            // A reload happens when one is pending or when the stored region id differs from
            // Settings. If Settings has no region entry while _regionId is set, the two differ and
            // a reload occurs.
            if (_needRefresh || _regionId != Settings.RegionEntry?.Code)
            {
                // Auto-definition is attempted only when no region is defined, the location
                // permission check passes and location is available.
                if (!LocationService.IsRegionDefined &&
                    await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Location))
                {
                    if (LocationService.CheckLocationAvailability(false))
                    {
                        await LocationService.TryAutodefineRegionInSettings(!IsUnauthorized);
                    }
                }

                IsRegionDefined = LocationService.IsRegionDefined;
                // The region from Settings, when present, replaces the one received through
                // navigation.
                if (Settings.RegionEntry != null) _regionId = Settings.RegionEntry.Code;

                if (string.IsNullOrEmpty(_serializedSubCategory)) //категория верхнего уровня
                {
                    // Both requests are started before any await, so they run concurrently. The
                    // awaits after WhenAll only read results that are already complete.
                    var categoryTask = _catalogContentProvider.GetCatalogCategoryDetails(_categoryCode, _regionId);
                    var regionalServicesTask =
                        _catalogContentProvider.GetRegionalCatalogCategoryDetails(_categoryCode, _regionId);
                    ShowIndicator();
                    await Task.WhenAll(categoryTask, regionalServicesTask);
                    HideIndicator();
                    var categoryResponse = await categoryTask;
                    var regionalServicesResponse = await regionalServicesTask;
                    // Activated is passed as the retry action. Only on success are the data stored
                    // and _needRefresh cleared; on failure Category keeps its previous value,
                    // which the block below may reuse.
                    if (
                        CheckManyServiceResponse(true, null, Activated,
                            CommonStrings.ServiceNotAvailable_FrguService, categoryResponse,
                            regionalServicesResponse))
                    {
                        _needRefresh = false;
                        Category = categoryResponse.Data;
                        _regionalServices = regionalServicesResponse.Data;
                        IsTopLevelCategory = true;

                    }
                }
                else //подкатегория
                {
                    // Regional services are never loaded on this branch, so RegionalServices keeps
                    // its current value, an empty list on a new instance.
                    Category = SerializeHelper.DeserializeJson<CatalogCategory>(_serializedSubCategory);
                    IsTopLevelCategory = false;
                }

                
                if (Category != null)
                {
                    PageTitle = Category.Title;
                    _passports = Category.Passports;
                    _subCategories = Category.Children;

                    // The filtered lists start as the same instances as the sources. Filter
                    // assigns new lists instead of changing them, so the sources stay intact.
                    PassportsFiltered = Category.Passports;
                    SubCategoriesFiltered = Category.Children;
                    RegionalServicesFiltered = RegionalServices;

                    // DataLoaded is reached only when a category is available.
                    DataLoaded();
                }
            }
        }
        public override void Deactivated()
        {
            // Location watching is stopped whenever the screen is deactivated, before the base
            // handling runs.
            LocationService.ShutDownLocationWatch();
            base.Deactivated();
        }
    }
}
