/*
 * Shows the passports of one meta-service, chosen by a code given to Init and read from the shared
 * catalog container under the "catalog" group. Init fills the list at once if a catalog is already
 * loaded; otherwise MetaServices stays null until Activated loads the catalog and retries with the
 * stored code. After a non-empty load, the first passport supplies the second title, the icon, the
 * "provided by" department text and the target of department navigation. An empty result closes
 * the page. Selecting a passport opens a details page or a web form depending on how many services
 * it contains.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OnlineCatalog;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.Services
{
    public class MetaServiceViewModel : BusyCapableViewModel
    {
        string _info;
        List<Passport> _metaService;

        public List<Passport> MetaServices
        {
            get { return _metaService; }
            set
            {
                _metaService = value;
                RaisePropertyChanged(() => MetaServices);
            }
        }

        string _title;
        string _icon;

        public string Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                RaisePropertyChanged(() => Icon);
            }
        }

        MvxCommand<Passport> _selectServiceCommand;
        public ICommand SelectServiceCommand
        {
            get
            {
                _selectServiceCommand = _selectServiceCommand ?? new MvxCommand<Passport>(DoSelectServiceCommand);

                return _selectServiceCommand;
            }
        }

        MvxCommand _goToDepartmentCommand;
        public ICommand GoToDepartmentCommand
        {
            get
            {
                _goToDepartmentCommand = _goToDepartmentCommand ?? new MvxCommand(DoGoToDepartmentCommand);

                return _goToDepartmentCommand;
            }
        }

        public override string PageTitle => StringResources.ServiceCatalog;
        /// <summary>
        /// _title has no notifying setter, so GetPassport raises SecondTitle's change by hand after
        /// assigning it.
        /// </summary>
        public string SecondTitle => _title;

        CatalogServicesContainer _servicesContainer;
        public MetaServiceViewModel(CatalogServicesContainer servicesContainer)
        {
            _servicesContainer = servicesContainer;
        }

        string _metaCode;

        /// <summary>
        /// Null until passports are loaded, then the first passport's department title; GetPassport
        /// raises its change after loading.
        /// </summary>
        public string ServiceProvedesBy => MetaServices?.FirstOrDefault()?.DepartmentTitle;

        /// <summary>
        /// The code is kept so Activated can retry the lookup when no catalog was loaded yet at
        /// this point.
        /// </summary>
        public void Init(string metaCode)
        {
            _metaCode = metaCode;
            GetPassport(metaCode);
        }

        void GetPassport(string metaCode)
        {
            // Without a loaded catalog this does nothing and leaves MetaServices null, which is
            // exactly the condition Activated checks before loading and retrying.
            if (_servicesContainer.CurrentCatalog != null)
            {
                MetaServices = _servicesContainer.GetMetaPassportsByGroup(metaCode, "catalog").ToList();

                // An empty group closes the page and returns before the title, icon or DataLoaded
                // are set.
                if (MetaServices == null || !MetaServices.Any())
                {
                    Close(this);
                    return;
                }

                _title = MetaServices[0].MetaServiceHeader;
                Icon = MetaServices[0].IconUrl;

                RaisePropertyChanged(() => SecondTitle);

                RaisePropertyChanged(() => ServiceProvedesBy);

                DataLoaded();
            }
        }

        /// <summary>
        /// The load and retry run only while MetaServices is still null and a code was given. Later
        /// activations skip straight to DataLoaded, which also runs after a retry even though
        /// GetPassport already called it.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();

            if(MetaServices == null && _metaCode.HasValue())
            {
                await _servicesContainer.LoadCatalog();
                GetPassport(_metaCode);
            }

            DataLoaded();
        }

        void DoSelectServiceCommand(Passport metaService)
        {
            if (metaService != null)
            {
                // Example: a passport with 3 services opens the complex details view by the
                // passport's EpguId. With exactly 1 service it opens the web form with both the
                // passport and service ids. With 0 services, or a null Service list, nothing
                // happens.
                if (metaService.Service != null && metaService.Service.Count > 1)
                {
                    ShowViewModel<ServiceDetailsComplexViewModel>(new { epguId = metaService.EpguId, isMeta = true });
                }
                else if (metaService.Service != null && metaService.Service.Count == 1)
                {
                    ShowViewModel<WebFormServiceViewModel>(new { passportEpguId = metaService.EpguId, serviceEpguId = metaService.Service[0].EpguId });
                }
            }
        }

        void DoGoToDepartmentCommand()
        {
            // The department is taken from the first passport. The region code comes from settings
            // rather than the passport.
            if (MetaServices != null && MetaServices.Any())
            {
                var passport = MetaServices.FirstOrDefault();

                ShowViewModel<CatalogDepartmentServicesViewModel>(new { departmentId = passport.DepartmentId, deptName = passport.DepartmentTitle, regionId = Settings.RegionEntry.Code, isFromPassport = true });
            }
        }
    }
}
