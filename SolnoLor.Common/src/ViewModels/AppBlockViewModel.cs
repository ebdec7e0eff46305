/*
 * Drives a blocking screen that shows one banner message and reacts to its button. Init chooses
 * between two banner formats and copies the chosen banner's text, title, image, button label,
 * target kind and parameters into bindable properties, so it must run before ActionCommand has
 * anything to act on. DoActionCommand then uses Target to open a catalog service, show a view
 * model found by name, or open a web page. When the user is authorized on the device, the
 * destination is stored in Settings.BannerShowViewModelCache and the screen goes back. Otherwise
 * it is shown directly or routed through WebAuthViewModel, depending on the deeplink pattern.
 * Deactivation clears Settings.AppBlocked.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Banners;
using SolnoLor.Common.ViewModels.Catalog;
using System.Threading.Tasks;
using SolnoLor.Entities.Extensions;
using Acr.UserDialogs;
using SolnoLor.Entities.OnlineCatalog;
using System.Collections.Generic;
using SolnoLor.Common.Navigation;

namespace SolnoLor.Common.ViewModels
{
    /// <summary>
    /// Screen built from banner data; CanGoBack and ClosableButton decide whether the user may
    /// leave without acting.
    /// </summary>
    public class AppBlockViewModel : Base.BusyCapableViewModel
    {
        private string _text;
        private BanerLevel _bannerLevel;
        private MvxCommand _actionCommand;
        private MvxCommand _goToCommand;

        /// <summary>
        /// Dialogs are resolved only on first use, which happens only in OpenService's fallback
        /// confirmation.
        /// </summary>
        private readonly Lazy<IUserDialogs> _userDialogs;

        public ICommand ActionCommand
        {
            get
            {
                // Created once on first read and reused, so bindings that read the property again
                // get the same command.
                _actionCommand = _actionCommand ?? new MvxCommand(DoActionCommand);
                return _actionCommand;
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                // The close command is cached in the field named _goToCommand.
                _goToCommand = _goToCommand ?? new MvxCommand(DoCloseCommand);
                return _goToCommand;
            }
        }
        private void DoCloseCommand()
        {
             Close(this);
        }

        public AppBlockViewModel()
        {
            // Back and skip start disabled, and Init may re-enable going back depending on the
            // banner.
            CanGoBack = false;
            CanSkip = false;
            _userDialogs = new Lazy<IUserDialogs>(()=> Mvx.Resolve<IUserDialogs>());
        }
        private string _titleScreen;
        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }
        public string Title
        {
            get => _titleScreen;
            set
            {
                _titleScreen = value;
                RaisePropertyChanged(() => Title);
            }
        }
        private string _img;
        public string Img
        {
            get => _img;
            set
            {
                _img = value;
                RaisePropertyChanged(() => Img);
            }
        }
        private bool _closable;
        public bool ClosableButton
        {
            get => _closable;
            set
            {
                _closable = value;
                RaisePropertyChanged(() => ClosableButton);
            }
        }
        private string _textButton;
        public string TextButton
        {
            get => _textButton;
            set
            {
                _textButton = value;
                RaisePropertyChanged(() => TextButton);
            }
        }

        private string _firstParamValue;
        public string FirstParamValue
        {
            get => _firstParamValue;
            set
            {
                _firstParamValue = value;
                RaisePropertyChanged(() => FirstParamValue);
            }
        }
        private TargetQuery _target;
        public TargetQuery Target
        {
            get => _target;
            set
            {
                _target = value;
                RaisePropertyChanged(() => Target);
            }
        }

        private List<Target> _param;
        public List<Target> Param
        {
            get => _param;
            set
            {
                _param = value;
                RaisePropertyChanged(() => Param);
            }
        }

        /// <summary>
        /// The flag picks which banner format to read; the two paths fill different sets of
        /// properties.
        /// </summary>
        public void Init(bool bannerV2)
        {
            if (bannerV2)
            {
                InitWithBannerNewVersion();
                return;
            }
            InitWithBanner();
        }

        private void InitWithBanner()
        {
            try
            {
                // With no container nothing is assigned, so every property keeps its default and
                // back stays disabled.
                if (BannersContainer != null)
                {
                    BannerLevel = BannersContainer.MainBanner.Level;
                    Text = BannersContainer.MainBanner.Text;
                    ClosableButton = false;
                    // Only a non-mandatory banner lets the user go back.
                    CanGoBack = BannerLevel != BanerLevel.Mandatory;
                }
            }
            catch (Exception)
            {
                // Any failure while reading the banner unblocks the screen: back is allowed and
                // the view model closes itself.
                CanGoBack = true;
                Close(this);
            }
        }

        private void InitWithBannerNewVersion()
        {
            var banner = BannersContainer.MainBannerNewVersion;
            // A null banner yields null messages, so the whole block is skipped; only the first
            // message is ever displayed.
            var messages = banner?.Messages.Select(x => x.Message).ToList();
            if (messages != null)
            {
                if (!string.IsNullOrEmpty(banner.FirstParamValue))
                    FirstParamValue = banner.FirstParamValue;
                // Param is assigned only when the first message's button has a target, otherwise
                // it keeps its previous value.
                if (messages.Select(x => x.Button?.Target).FirstOrDefault() != null)
                    Param = messages.Select(x => x.Button.Target).FirstOrDefault();
                Target = banner.Target;
                TextButton = messages.Select(x => x.Button?.ButtonTitle).First();
                Text = messages.Select(x => x.Text).First();
                Title = messages.Select(x => x.Title).First();
                ClosableButton = messages.Select(x => x.Closable).First();
                Img = messages.Select(x => x.Img).First();
                // The new format always counts as optional, and going back is allowed exactly when
                // the message is closable.
                BannerLevel = BanerLevel.Optional;
                CanGoBack = ClosableButton;
            }            
        }

        public BanerLevel BannerLevel
        {
            get => _bannerLevel;
            set
            {
                _bannerLevel = value;
                RaisePropertyChanged(() => BannerLevel);
            }
        }

        /// <summary>
        /// Resolves a catalog service by external id and either defers it, shows it or offers the
        /// portal; an empty id does nothing.
        /// </summary>
        private async Task OpenService(string serviceExtId)
        {
            if (!serviceExtId.HasValue())
                return;

            var container = Mvx.Resolve<CatalogServicesContainer>();
            // The catalog is loaded before the lookup so GetServiceByTargetId searches current
            // data.
            await container.LoadCatalog();
            var service = container.GetServiceByTargetId(serviceExtId);

            if (service != null)
            {
                var vmParams = new Dictionary<string, string>();
                vmParams.Add("serviceEpguId", service.EpguId);
                vmParams.Add("passportEpguId", service.Passport.EpguId);
            
                // An authorized user gets the service form cached with its ids, and the screen
                // goes back, leaving the cached entry to be opened from there.
                if (Settings.IsUserAuthorizedOnDevice)
                {
                    Settings.BannerShowViewModelCache = new Tuple<Type, Dictionary<string, string>>(typeof(WebFormServiceViewModel), vmParams);
                    DoGoBackCommand();
                    return;
                }

                var pattern = Mvx.Resolve<IDeeplinkNavigationService>().GetPatternByViewModelType(typeof(WebFormServiceViewModel));
                // A missing pattern counts as requiring authorization, so the form is cached and
                // the auth screen shown first.
                if (pattern?.AuthorizationRequired ?? true)
                {
                    Settings.BannerShowViewModelCache = new Tuple<Type, Dictionary<string, string>>(typeof(WebFormServiceViewModel), vmParams);
                    ShowViewModel<WebAuthViewModel>();
                }
                else //show webformservice
                {
                    await Navigator.Instance.NavigateService(service);
                }
                return;
            }

            // No matching service: the user is asked to go to the portal, and only the OK choice
            // opens it in the browser.
            _userDialogs.Value.Confirm(new ConfirmConfig
            {
                CancelText = StringResources.Cancel,
                Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                OkText = StringResources.GoTo,
                OnAction = c =>
                {
                    if (c)
                        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Utilities.RequestUrls.BetaPortalUrl);
                }
            });
        }

        /// <summary>
        /// Chooses between showing a view model now and caching it behind the auth screen.
        /// </summary>
        private void CheckAuthAndShowViewModel(Type viewModel, Dictionary<string, string> vmParams)
        {
            var pattern = Mvx.Resolve<IDeeplinkNavigationService>().GetPatternByViewModelType(viewModel);
            // A targetId parameter skips the authorization check entirely and shows the view model
            // at once.
            if (vmParams.ContainsKey("targetId"))
                ShowViewModel(viewModel, vmParams);
            else if (pattern?.AuthorizationRequired ?? true)
            {
                Settings.BannerShowViewModelCache = new Tuple<Type, Dictionary<string, string>>(viewModel, vmParams);
                ShowViewModel<WebAuthViewModel>();
            }
            else
            {
                ShowViewModel(viewModel, vmParams);
            }
        }

        /// <summary>
        /// Defers navigation: the caller's destination is cached and this screen goes back instead
        /// of showing it.
        /// </summary>
        private void ShowViewModelWithParams(Type viewModel, Dictionary<string, string> vmParams)
        {
            Settings.BannerShowViewModelCache = new Tuple<Type, Dictionary<string, string>>(viewModel, vmParams);
            DoGoBackCommand();
        }

        private async void DoActionCommand()
        {
            // Without a first parameter value the button does nothing, whatever the target.
            if (!FirstParamValue.HasValue())
                return;
            switch (Target)
            {
                case TargetQuery.ApiService:
                    await OpenService(FirstParamValue);
                    break;
                case TargetQuery.ParallelNav:
                    // Capacity is Param's count minus one, floored at zero: three entries give 2
                    // and a null list gives 0.
                    var vmParams = new Dictionary<string, string>(Math.Max((Param?.Count ?? 0) - 1, 0));
                    // Entries whose value equals FirstParamValue are left out, and so are entries
                    // with a null key or value.
                    foreach (var param in (Param ?? new List<Target>()).Where(x=> x.Value != FirstParamValue))
                    {
                        if (param.Value != null && param.Key != null)
                        {
                            vmParams.Add(param.Key, param.Value);
                        }
                    }
                    // FirstParamValue is read as a view model name here, and an unknown name
                    // leaves the action without effect.
                    if (Mvx.Resolve<IMvxViewModelByNameLookup>().TryLookupByName(FirstParamValue, out var viewModel))
                    {
                        if (Settings.IsUserAuthorizedOnDevice)
                        {
                            ShowViewModelWithParams(viewModel, vmParams);
                            break;
                        }
                        CheckAuthAndShowViewModel(viewModel, vmParams);
                    }
                    break;
                case TargetQuery.Href:
                    // For links, FirstParamValue is passed to the browser as the address.
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(FirstParamValue);
                    break;
            }
        }
        /// <summary>
        /// Leaving the screen resets the app-blocked flag after the base handling runs.
        /// </summary>
        public override void Deactivated()
        {
            base.Deactivated();
            Settings.AppBlocked = false;
        }
    }
}
