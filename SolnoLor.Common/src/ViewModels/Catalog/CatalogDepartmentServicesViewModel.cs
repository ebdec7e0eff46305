/*
 * Shows one catalog department with its searchable list of services and its sub-departments, and
 * routes the user onward from there. Navigation parameters arrive through Init and are cached in
 * fields. ViewLoaded then builds a placeholder department and fetches the department details,
 * which fill in the service list, the icon and the children. Search text, the filtered list and
 * the empty-result message are recomputed on each read, so every setter that changes their inputs
 * raises their change notifications by hand. The commands open sub-departments, contact info, a
 * service or a sub-service, passing state as navigation parameters or serialized JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Utilities;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;

namespace SolnoLor.Common.ViewModels.Catalog
{
    public class CatalogDepartmentServicesViewModel : BaseContactActionsViewModel
    {
        private readonly ICatalogContentProvider _catalogContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;

        private ServiceDepartment _department;
        private GetDepartamentDetailsResponse _departamentDetails;

        private MvxCommand<CatalogService> _selectServiceCommand;
        private MvxCommand<RegionalChild> _selectDepartmentCommand;
        private MvxCommand _openContactInfoCommand;
        private MvxCommand _openSubdepartmentsCommand;

        private bool _isOnline;
        private string _departmentId, _regionId;
        private string _searchText;
        private string _pageTitle;
        private const string _guIconResource = "https://gu-st.ru/htdocs/img/structure-logo/";
        
        private string _deptName;
        private string _iconPath;
        
        public CatalogDepartmentServicesViewModel(ICatalogContentProvider catalogContentProvider, ICommonObjectsService commonObjectsService)
        {
            _catalogContentProvider = catalogContentProvider;
            _commonObjectsService = commonObjectsService;
        }
        
        /// <summary>
        /// Non-empty only when a loaded department has services but the search matches none, so an
        /// empty catalog shows no search message.
        /// </summary>
        public string NoDataText => IsDataLoaded && _department.Services != null && _department.Services.Any() && ServicesFiltered.Count == 0
                ? StringResources.GepsSearchEmptyMessage
                : string.Empty;
        

        public bool IsOnline
        {
            get { return _isOnline; }
            set
            {
                _isOnline = value;
                RaisePropertyChanged(() => IsOnline);
            }
        }
        
        public ServiceDepartment Department
        {
            get { return _department; }
            set
            {
                _department = value;
                // Resetting the search to an empty string, not null, makes ServicesFiltered return
                // the full list instead of null.
                SearchText = string.Empty;
                RaisePropertyChanged(() => Department);
                RaisePropertyChanged(() => ServicesFiltered);
            }
        }

        public bool HasSubDepartments => _departamentDetails != null && _departamentDetails.Children != null && _departamentDetails.Children.Any();

        public List<CatalogService> ServicesFiltered
        {
            // The match is case-insensitive and ignores surrounding spaces in the query: "  Pass "
            // becomes "pass" and matches a title "Passport issue".
            get { return _department == null || _department.Services == null || _searchText == null ? null : _department.Services.Where(x => x.Title.ToLower().Contains(_searchText.Trim().ToLower())).ToList(); }
        }

        public List<CatalogService> AllServices => _department == null ? null : _department.Services;

        public string SearchText
        {
            get { return _searchText.TrimStart(); }
            set
            {
                _searchText = value;
                RaisePropertyChanged(() => SearchText);
                RaisePropertyChanged(() => ServicesFiltered);
                RaisePropertyChanged(() => NoDataText);
            }
        }

        public List<RegionalChild> SubDepartments
        {
            get
            {
                if (_departamentDetails == null || _departamentDetails.Children == null) return null;

                return _departamentDetails.Children.Select(x => x.ToRegionalChild()).ToList();
            }
        }

        public override string PageTitle => _pageTitle;

        /// <summary>
        /// Each command is created on first access and the same instance is returned afterwards.
        /// </summary>
        public ICommand SelectDepartmentCommand => _selectDepartmentCommand = _selectDepartmentCommand ?? new MvxCommand<RegionalChild>(DoSelectDepartmentCommand);

        public ICommand SelectServiceCommand => _selectServiceCommand = _selectServiceCommand ?? new MvxCommand<CatalogService>(DoSelectServiceCommand);

        public ICommand OpenContactInfoCommand => _openContactInfoCommand = _openContactInfoCommand ?? new MvxCommand(DoOpenContactInfoCommand);

        public ICommand OpenSubdepartmentsCommand => _openSubdepartmentsCommand = _openSubdepartmentsCommand ?? new MvxCommand(DoOpenSubdepartmentsCommand);

        
        private void DoOpenSubdepartmentsCommand()
        {
            // The children go to the next screen through the shared objects service as JSON under
            // a fixed key, because the navigation call passes no parameters.
            List<RegionalChild> subdeps = _departamentDetails.Children.Select(x => x.ToRegionalChild()).ToList();
            _commonObjectsService.SetObjectWithKey("catalog_subdebt", SerializeHelper.SerializeToJson(subdeps));

            ShowViewModel<RegionalDepartamentDetailsViewModel>();
        }

        private void DoOpenContactInfoCommand()
        {
            ShowViewModel<CatalogDepartmentContactInfoViewModel>(new { departmentId = _departmentId, regionId = _regionId });
        }

        /// <summary>
        /// Receives the navigation parameters; the page title is a fixed resource and does not use
        /// deptName.
        /// </summary>
        public void Init(string departmentId, string deptName, string regionId, bool isOnline, string iconPath)
        {
            _isOnline = isOnline;
            _departmentId = departmentId;
            _regionId = regionId;

            _deptName = deptName;
            _iconPath = iconPath;
            
            _pageTitle = StringResources.Department2;
        }

        private void DoSelectDepartmentCommand(RegionalChild department)
        {
            if (department == null) return;
            // Opens another instance of this view model for the child. No icon path is passed, so
            // ViewLoaded takes the icon from the details response.
            ShowViewModel<CatalogDepartmentServicesViewModel>(new { departmentId = department.SsInfo.SsCode, deptName = department.SsInfo.Title, regionId = _regionId });
        }

        private async void DoSelectServiceCommand(CatalogService servicePrameter)
        {
            if (servicePrameter == null) return;

            ShowIndicator();
            var response = await _catalogContentProvider.GetPassportServicesIds(servicePrameter.EpguId);
            HideIndicator();

            // The command passes itself as the retry action and stops here when the check returns
            // false.
            if (!CheckServiceResponse(response, () => DoSelectServiceCommand(servicePrameter),
                CommonStrings.ServiceNotAvailable_FrguService))
                return;
            
            if (response.Data.Passport == null) return;

            // With exactly one sub-service the intermediate service screen is skipped. The id
            // joins both EpguIds, so passport "10" and sub-service "20" give "10_20".
            if (response.Data.Passport.Services != null && response.Data.Passport.Services.Count == 1)
            {
                var subService = response.Data.Passport.Services.First();
                ShowViewModel<CatalogSubserviceViewModel>(new { subserviceId = subService.Id, passportServieId = $"{response.Data.Passport.EpguId}_{subService.EpguId}" });
            }
            else
            {
                // With zero, several or no sub-services, they are attached to the selected item,
                // which is sent whole as JSON.
                servicePrameter.Services = response.Data.Passport.Services;

                var serviceJson = SerializeHelper.SerializeToJson(servicePrameter);

                ShowViewModel<CatalogServiceViewModel>(new { serviceId = servicePrameter.Id, serviceJson = serviceJson });
            }
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();

            // The placeholder gives bindings an empty list and the title and icon from navigation
            // before the request finishes.
            Department = new ServiceDepartment {Title = _deptName, Services = new List<CatalogService>(), LargeImageUrl = _iconPath};

            ShowIndicator(StringResources.Loading);
            var response = await _catalogContentProvider.GetDepartamentDetails(_departmentId, _regionId);
            HideIndicator();
            if (CheckServiceResponse(response, ViewLoaded, CommonStrings.ServiceNotAvailable_FrguService))
            {
                // A title supplied by navigation takes priority, and the response title is used
                // only when it is null.
                Department.Title = Department.Title ?? response.Data.Title;
                if (string.IsNullOrEmpty(Department.LargeImageUrl) && response?.Data?.Ico.HasValue() == true)
                {
                    // A relative icon such as "dept.png" gets the constant base path prefixed,
                    // while a value starting with "http" is used unchanged.
                    Department.LargeImageUrl = (!response.Data.Ico.StartsWith("http")
                        ? _guIconResource
                        : string.Empty) + response.Data.Ico;
                }

                // Services are replaced on the existing object rather than through the setter,
                // which is why the notifications below are raised explicitly.
                Department.Services = response.Data.Passports.Select(x => (CatalogService)x).ToList();
                _departamentDetails = response.Data;
            }
            // These steps run whether or not the response passed the check, so the screen leaves
            // its loading state either way.
            IsOnline = true;
            DataLoaded();
            RaisePropertyChanged(() => Department);
            RaisePropertyChanged(() => ServicesFiltered);
            RaisePropertyChanged(() => AllServices);
            RaisePropertyChanged(() => SubDepartments);
            RaisePropertyChanged(() => HasSubDepartments);
            RaisePropertyChanged(() => NoDataText);
        }

        protected override void DoHeadsetCommand(string parameter)
        {
            // The incoming parameter is ignored, and a route carrying this department's id is
            // forwarded instead.
            base.DoHeadsetCommand($"CatalogDepartmentServices?departmentId={_departmentId}");
        }
    }
}
