/*
 * Shows the catalog of online services, each a Passport, and routes the user from it to a service,
 * the department catalog or search. On each activation it checks host reachability, may wait
 * briefly for automatic region detection, refreshes the region bindings and then loads the service
 * list. The list comes from a shared CatalogServicesContainer, which is reloaded only when
 * settings flag the region's services as stale. Pull-to-refresh goes through the same loading
 * path.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.SAL.Security;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;

namespace SolnoLor.Common.ViewModels.Catalog
{
    public class OnlineServicesCatalogViewModel : BusyCapableViewModel
    {
        readonly IServiceContentProvider _serviceContentProvider;

        List<Passport> _pasports;
        MvxCommand _frguCommand;
        private string _searchText;
        MvxCommand<Passport> _selectServiceCommand;
        MvxCommand _openSearchCommand;

        public OnlineServicesCatalogViewModel(IServiceContentProvider serviceContentProvider)
        {
            _serviceContentProvider = serviceContentProvider;
        }


        public override string PageTitle
        {
            get { return StringResources.ServiceCatalog; }
        }

        public List<Passport> Passports
        {
            get { return _pasports; }
            set
            {
                _pasports = value;
                // Replacing the whole list raises one change notification, so bound lists rebuild
                // from the new instance rather than tracking edits.
                RaisePropertyChanged(() => Passports);
            }
        }
            
        public ICommand SelectServiceCommand
        {
            get
            {
                _selectServiceCommand = _selectServiceCommand ??
                            new MvxCommand<Passport>(DoSelectServiceCommand);
                return _selectServiceCommand;
            }
        }

        public ICommand FrguCommand
        {
            get
            {
                _frguCommand = _frguCommand ??
                                      new MvxCommand(() => { ShowViewModel<CatalogDepartmentsViewModel>(); });
                return _frguCommand;
            }
        }

        public ICommand OpenSearchCommand
        {
            get
            {
                _openSearchCommand = _openSearchCommand ??
                    new MvxCommand(DoOpenSearchCommand);
                return _openSearchCommand;
            }
        }

        /// <summary>
        /// The lambda handed to CheckHostReachability re-runs this whole method, and loading
        /// continues only when the check returns true.
        /// </summary>
        public async override void Activated()
        {
            base.Activated();

            if (CheckHostReachability(() => { this.Activated(); }))
            {

                var isDirty = Settings.NeedToDetectRegion;

                if (isDirty)
                {
                    // WhenAny caps the wait for region detection at about one second; if it takes
                    // longer, the screen carries on with the current region while the detection
                    // task keeps running.
                    await System.Threading.Tasks.Task.WhenAny(frv.TryAutodefineRegionInSettings(!IsUnauthorized), Task.Delay(1000));
                }

                RaisePropertyChanged(() => RegionNotSelected);
                RaisePropertyChanged(() => RegionTitle);

                await GetServices();
            }
        }

        /// <summary>
        /// The container is resolved on every call, and the catalog is fetched only while
        /// NeedUpdateRegionServices is set; the flag is cleared after a successful load, so later
        /// activations reuse the loaded list without a request.
        /// </summary>
        async Task GetServices()
        {
            CatalogServicesContainer container = Mvx.Resolve<CatalogServicesContainer>();
            if (Settings.NeedUpdateRegionServices)
            {
                ShowIndicator();
                await container.LoadCatalog();
                HideIndicator();
                Settings.NeedUpdateRegionServices = false;
            }
            Passports = container.CatalogServices;
            DataLoaded();
        }

        /// <summary>
        /// Refresh reuses GetServices, so it refetches only when the region flag is still set.
        /// </summary>
        protected async override void DoRefreshCommand()
        {
            if (CheckHostReachability(false, null, "http://ya.ru/", false, "Отсутствует подключение к интернету"))
            {
                await GetServices();
            }
        }

        /// <summary>
        /// A null passport is ignored. When the first service's FormMnemonic is "inn", the user
        /// goes to the tax debt request screen with showInnResult set; any other passport goes to
        /// the navigator.
        /// </summary>
        protected virtual void DoSelectServiceCommand(Passport passport)
        {
            if(passport != null)
            {
                if (passport.Service[0]?.FormMnemonic == "inn")
                {
                    ShowViewModel<ViewModels.CustomServices.TaxDebtInnRequestViewModel>(new { showInnResult = true });
                }
                else
                {
                    Navigator.Instance.NavigatePassport(passport);
                }
            }
        }

        void DoOpenSearchCommand()
        {
            // The current user id is passed so that search opens scoped to this session's user.
            var user = Session.Instance.UserId;
            ShowViewModel<Search.SearchViewModel>(new { userId = user });
        }
    }
}
