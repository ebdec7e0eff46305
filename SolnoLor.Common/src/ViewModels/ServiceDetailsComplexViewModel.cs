/*
 * Shows the details of a catalog service passport found by its EPGU id and sends the user on to a
 * web form, a department list or the web portal. Init keeps the fallback URL and, when an id is
 * given, takes the passport from the injected container. ViewLoaded opens a web form at once when
 * the passport has exactly one service. Each later Activated then either goes back (after that web
 * form) or calls GetPassport. GetPassport reloads the catalog when needed and offers the portal if
 * the passport is still missing. The _firstActivate and _fromWebFormService flags together choose
 * between those two paths.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Bundles;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Utilities;
using Passport = SolnoLor.Entities.OnlineCatalog.Passport;

namespace SolnoLor.Common.ViewModels
{
    public class ServiceDetailsComplexViewModel : BusyCapableViewModel
    {
        readonly ICatalogContentProvider _catalogContentProvider;
        string _epguId;
        string _fallbackUrl;
        MvxCommand _fullServiceInfoCommand;
        MvxCommand<Service> _selectSubServiceCommand;
        MvxCommand _goToDepartmentCommand;
        readonly CatalogServicesContainer _container;
        /// <summary>
        /// Starts true so the first activation is never taken for a return from the web form;
        /// Activated clears it after that first pass.
        /// </summary>
        bool _firstActivate = true;
        bool isServiceAvailable;
        /// <summary>
        /// Set only by ViewLoaded when it opens the single-service web form; a later activation
        /// with _firstActivate already cleared then leaves this screen.
        /// </summary>
        bool _fromWebFormService = false;

        public ServiceDetailsComplexViewModel(ICatalogContentProvider catalogContentProvider, CatalogServicesContainer container)
        {
            _catalogContentProvider = catalogContentProvider;
            _container = container;
        }

        Passport _passport;

        /// <summary>
        /// The setter also raises PageTitle, because for meta passports the title is read from this
        /// passport.
        /// </summary>
        public Passport Passport
        {
            get
            {
                return _passport;
            }

            set
            {
                _passport = value;
                RaisePropertyChanged(() => Passport);
                RaisePropertyChanged(() => PageTitle);
            }
        }

        public ICommand SelectSubserviceCommand
        {
            get
            {
                _selectSubServiceCommand = _selectSubServiceCommand ?? new MvxCommand<Service>(DoSelectSubserviceCommand);
                return _selectSubServiceCommand;
            }
        }

        public ICommand GoToDepartmentCommand
        {
            get
            {
                _goToDepartmentCommand = _goToDepartmentCommand ?? new MvxCommand(DoGoToDepartmentCommand);
                return _goToDepartmentCommand;
            }
        }

        async void DoGoToDepartmentCommand()
        {
            if (Passport != null)
            {
                // Checks the passport type before navigating; if the response fails
                // CheckServiceResponse, the code falls through to the department list.
                BaseServiceResponse<CatalogPassportResponse> response = await _catalogContentProvider.GetPassportServicesIds(Passport.EpguId);
                if (CheckServiceResponse(response))
                {
                    PassportSlim passportInfo = response.Data?.Passport;

                    // A type of "C" (any letter case, null-safe) has no department screen. The
                    // user is offered the portal page for this EPGU id, and the method returns
                    // without navigating.
                    if (passportInfo?.PassportType?.ToUpper() == "C")
                    {
                        Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                        {
                            CancelText = StringResources.Cancel,
                            Message = StringResources.OnlineServices_DepartmentInfoUnavailable,
                            OkText = StringResources.GoTo,
                            OnAction = (c) =>
                            {
                                if (c)
                                {
                                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage($"{RequestUrls.BetaPortalUrl}{Passport.EpguId}");
                                }
                            }
                        });

                        return;
                    }
                }
                // Reached when the response check fails or the type is anything other than "C";
                // the region code comes from the current settings.
                ShowViewModel<CatalogDepartmentServicesViewModel>(
                    new CatalogDepartmentServicesBundle(Passport.DepartmentId, Passport.DepartmentTitle, Settings.RegionEntry.Code));
            }
        }

        public string ServiceProvedesBy
        {
            // Read straight from Passport; GetPassport raises this property again after it reloads
            // the passport.
            get { return Passport.DepartmentTitle; }
        }

        public bool IsServiceAvailable
        {
            get { return isServiceAvailable; }
            set
            {
                isServiceAvailable = value;
                RaisePropertyChanged(() => IsServiceAvailable);
            }
        }

        public bool IsMeta { get; set; }

        public ICommand FullServiceInfoCommand
        {
            get
            {
                _fullServiceInfoCommand = _fullServiceInfoCommand ?? new MvxCommand(DoFullServiceInfoCommand);
                return _fullServiceInfoCommand;
            }
        }

        /// <summary>
        /// With an empty epguId only the fallback URL is kept: IsMeta stays false and Passport
        /// stays null, so the first GetPassport reloads the catalog.
        /// </summary>
        public void Init(string fallbackUrl, string epguId, bool isMeta)
        {
            _fallbackUrl = fallbackUrl;
            if (epguId.HasValue())
            {
                IsMeta = isMeta;
                _epguId = epguId;
                Passport = _container.GetPassportsByEpguId(_epguId);
            }
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();
            // The list is skipped for a one-service passport. With Service.Count 1, the web form
            // opens with Passport.EpguId and Service[0].EpguId. A count of 0 or 2, or a null
            // Service list, keeps this screen.
            if (Passport?.Service?.Count == 1)
            {
                _fromWebFormService = true;
                // Keeps the next activation counted as the first, so only a later activation sends
                // this screen back.
                _firstActivate = true;
                ShowViewModel<WebFormServiceViewModel>(new WebFormServiceBundle(Passport.EpguId, Passport.Service[0].EpguId));
            }
            RaisePropertyChanged(() => RegionNotSelected);
            RaisePropertyChanged(() => RegionTitle);
        }

        public override async void Activated()
        {
            base.Activated();
            if (_fromWebFormService && !_firstActivate)
            {
                // Waits 100 ms before going back. The flag is cleared first, so the go-back runs
                // only once per web-form visit.
                await Task.Delay(100);
                _fromWebFormService = false;
                GoBackCommand.Execute(null);
                return;
            }
            if (_firstActivate)
            {
                _firstActivate = false;
            }
            await GetPassport();
        }

        async Task GetPassport()
        {
            CatalogServicesContainer container = Mvx.Resolve<CatalogServicesContainer>();
            // Reloads when the settings mark the region's services as stale or no passport was
            // found yet. The flag is cleared after the load and the passport is looked up again.
            if (Settings.NeedUpdateRegionServices || Passport == null)
            {
                ShowIndicator();
                await (container.LoadCatalog());
                HideIndicator();
                Settings.NeedUpdateRegionServices = false;
                Passport = _container.GetPassportsByEpguId(_epguId);
                RaisePropertyChanged(() => ServiceProvedesBy);
            }

            // Still no passport: the dialog closes this view model on either choice. OK also opens
            // the fallback URL, or the portal base URL when the fallback is empty.
            if (Passport == null)
            {
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                {
                    CancelText = StringResources.Cancel,
                    Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                    OkText = StringResources.GoTo,
                    OnAction = (c) =>
                    {
                        if (c)
                        {
                            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(_fallbackUrl.HasValue() ? _fallbackUrl : RequestUrls.BetaPortalUrl);
                        }
                        Close(this);
                    }
                });
                return;
            }


            // Recomputed from a fresh lookup in the injected container: it is true whenever a
            // passport exists for the stored id.
            IsServiceAvailable = _container.GetPassportsByEpguId(_epguId) != null;

            // Reached only when a passport is present; the early return above skips this.
            DataLoaded();
        }

        void DoSelectSubserviceCommand(Service service)
        {
            // Navigation for a chosen sub-service is left entirely to the shared Navigator.
            Navigator.Instance.NavigateService(service);
        }

        public override string PageTitle
        {
            get
            {
                // Non-meta passports show the generic catalog title; meta ones show the passport's
                // own header, which needs Passport to be set.
                if (!IsMeta)
                {
                    return StringResources.ServiceCatalog;
                }
                return Passport.MetaServiceHeader;
            }
        }


        void DoFullServiceInfoCommand()
        {
        }
    }
}
