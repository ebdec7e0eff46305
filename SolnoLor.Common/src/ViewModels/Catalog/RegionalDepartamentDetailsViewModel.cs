/*
 * Shows the regional or local departments for the user's region and lets the user open one
 * department's services or change region. Init stores the administrative level. Each Activated
 * first looks in the shared object store for a serialized sub-department list under
 * "catalog_subdebt", which marks a nested screen; without it the screen is top level. It then
 * tries to detect the region from location when none is set. On a top-level screen it fetches the
 * region's departments and keeps the children stored under the administrative level.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Component;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Region;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Catalog
{
    /// <summary>
    /// Administrative level codes, compared with the value passed to Init and used as keys into the
    /// response's SubDepts dictionary.
    /// </summary>
    public static class CatalogConstants
    {
        public static string ADM_LEVEL_REGIONAL = "2";
        public static string ADM_LEVEL_LOCAL = "4";
    }

    public class RegionalDepartamentDetailsViewModel : BusyCapableViewModel
    {
        private readonly ICatalogContentProvider _catalogContentProvider;
        private readonly IMapComponent _mapComponent;
        private readonly ICommonObjectsService _commonObjectsService;

        private MvxCommand<RegionalChild> _selectDepartmentCommand;
        private MvxCommand _changeRegionCommandCommand;

        /// <summary>
        /// Set by Init and read in Activated; when it has no value, the top-level fetch is skipped.
        /// </summary>
        private string _admLevel;
        /// <summary>
        /// Region code captured on each activation and forwarded when a department is opened.
        /// </summary>
        private string _regionId;

        public RegionalDepartamentDetailsViewModel(
            ICatalogContentProvider catalogContentProvider,
            IMapComponent mapComponent,
            ICommonObjectsService commonObjectsService)
        {
            _catalogContentProvider = catalogContentProvider;
            _mapComponent = mapComponent;
            _commonObjectsService = commonObjectsService;
        }

        private string _pageTitle;
        private List<RegionalChild> _departaments;
        private bool _isRegionDefined;
        private bool _isTopLevel;

        public bool IsRegionDefined
        {
            get
            {
                return _isRegionDefined;
            }
            set
            {
                _isRegionDefined = value;
                RaisePropertyChanged(() => IsRegionDefined);
            }
        }

        public bool IsTopLevel
        {
            get
            {
                return _isTopLevel;
            }
            set
            {
                _isTopLevel = value;
                RaisePropertyChanged(() => IsTopLevel);
            }
        }

        public List<RegionalChild> Departaments
        {
            get { return _departaments; }
            set
            {
                _departaments = value;
                RaisePropertyChanged(() => Departaments);
            }
        }

        public ICommand SelectDepartmentCommand
        {
            get
            {
                _selectDepartmentCommand = _selectDepartmentCommand ?? new MvxCommand<RegionalChild>(DoSelectDepartmentCommand);
                return _selectDepartmentCommand;
            }
        }

        public ICommand ChangeRegionCommand
        {
            get
            {
                _changeRegionCommandCommand = _changeRegionCommandCommand ?? new MvxCommand(DoChangeRegionCommand);
                return _changeRegionCommandCommand;
            }
        }

        /// <summary>
        /// Backed by a field that TryLoadDepartments fills; that method raises the change
        /// notification itself.
        /// </summary>
        public override string PageTitle { get { return _pageTitle; } }

        public string EmptyTitle
        {
            get
            {
                // Any level other than the local code, including null, gets the regional wording.
                return _admLevel == CatalogConstants.ADM_LEVEL_LOCAL ? StringResources.CatalogDepartments_NoRegionalOrgStructures : StringResources.CatalogDepartments_NoRegionalDepartments;
            }
        }

        private void DoChangeRegionCommand()
        {
            // Passes this view model's type name as the bundle parameter to the region screen.
            ShowViewModel<RegionDetailsViewModel>(new 
            { 
                bundle = this.GetType().Name
            });
        }

        private void DoSelectDepartmentCommand(RegionalChild department)
        {
            // A null selection is ignored; otherwise the department's SsCode and title, plus the
            // current region code, become navigation parameters.
            if (department == null)
            {
                return;
            }
            ShowViewModel<CatalogDepartmentServicesViewModel>(new
            {
                departmentId = department.SsInfo.SsCode,
                deptName = department.SsInfo.Title,
                regionId = _regionId
            });
        }

        public void Init(string admLevel)
        {
            _admLevel = admLevel;
        }

        /// <summary>
        /// Order matters. TryLoadDepartments runs first so _isTopLevel is known before deciding
        /// whether to fetch. The region is auto-defined from location only when none is set, the
        /// location permission is granted and location is available. The region code is read
        /// afterwards, so a newly detected region is the one used.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            TryLoadDepartments();
            if (!_mapComponent.IsRegionDefined)
            {
                bool hasPerms = await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Location);
                if (hasPerms && _mapComponent.CheckLocationAvailability(false))
                {
                    await _mapComponent.TryAutodefineRegionInSettings(!IsUnauthorized);
                }
            }

            IsRegionDefined = _mapComponent.IsRegionDefined;
            _regionId = Settings.RegionEntry?.Code;

            if (_isTopLevel && _admLevel.HasValue())
            {
                ShowIndicator();
                var response = await _catalogContentProvider.GetRegionalDepartments(_regionId);
                HideIndicator();
                // A failed response leaves an empty list; Activated itself is passed to
                // CheckServiceResponse along with the error text.
                if (CheckServiceResponse(response, Activated, CommonStrings.ServiceNotAvailable_FrguService))
                {
                    // Example: with admLevel "4", only SubDepts["4"].Children is shown; a level
                    // absent from the dictionary yields an empty list.
                    if (response.Data.SubDepts.ContainsKey(_admLevel))
                    {
                        Departaments = response.Data.SubDepts[_admLevel].Children;
                    }
                    else
                    {
                        Departaments = new List<RegionalChild>();
                    }
                }
                else
                {
                    Departaments = new List<RegionalChild>();
                }
            }
            else
            {
                // On a nested screen the list was written straight to the field, so the
                // notification is raised here for bindings.
                RaisePropertyChanged(() => Departaments);
            }

            DataLoaded();
        }

        public override void Deactivated()
        {
            // Location watching is shut down before the base teardown on every deactivation.
            _mapComponent.ShutDownLocationWatch();
            base.Deactivated();
        }

        /// <summary>
        /// The stored JSON is consumed: its key is cleared once read, so a later activation finds
        /// nothing and treats the screen as top level unless a new list has been stored.
        /// </summary>
        private void TryLoadDepartments()
        {
            var rawData = _commonObjectsService.GetObjectByKey<string>("catalog_subdebt");
            if (rawData != null)
            {
                _commonObjectsService.ClearValueByKey<string>("catalog_subdebt");
                _isTopLevel = false;
                _departaments = rawData.DeserializeJson<List<RegionalChild>>(false);
            }
            else
            {
                _isTopLevel = true;
            }

            if (_isTopLevel)
            {
                _pageTitle = _admLevel == CatalogConstants.ADM_LEVEL_LOCAL ? StringResources.CatalogDepartments_LocalDepartments : StringResources.CatalogDepartments_RegionalDepartments;
            }
            else
            {
                // Nested screens use a separate short title string on the WP platform.
                if (Mvx.Resolve<ITargetPlatform>().Platform == Utilities.TargetPlatform.Platform.WP)
                {
                    _pageTitle = StringResources.CatalogDepartmentServices_Subdepts_Short_wp;
                }
                else
                {
                    _pageTitle = StringResources.CatalogDepartmentServices_Subdepts_Short;
                }
            }
            RaisePropertyChanged(() => PageTitle);
        }
    }
}
