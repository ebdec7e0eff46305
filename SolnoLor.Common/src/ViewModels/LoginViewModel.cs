/*
 * Runs the start screen shown before sign-in: it loads banners and up to three help questions for
 * the selected server, and routes its commands to the sign-in, recovery, registration, map,
 * catalog, support and help screens. Init runs first with the launch flags and selects Prod
 * through SetServer. SetServer records the server in RequestUrls and Settings, then loads banners
 * and help questions asynchronously. Activated runs each time the screen shows: it handles a
 * revoked session once, and reloads content if RequestUrls.CurrentServer no longer matches the
 * server last loaded. MetricaActivated sends the first-launch event once, plus accessibility
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Support;
using SolnoLor.Utilities;
using Acr.UserDialogs;
using SolnoLor.Common.Extensions;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.Common.ViewModels
{
    public class LoginViewModel : BusyCapableViewModel
    {
        private readonly ISupportContentProvider _supportContentProvider;

        public bool IsFirstLaunch { get; private set; }
        public bool IsRevoke { get; private set; }
        /// <summary>
        /// Called by Activated after the revoke alert and after authorization data is cleared.
        /// Because of the _isRevokeDialogShown guard this happens at most once per instance; when
        /// it is null, nothing is called.
        /// </summary>
        public Action OnRevoke;
        /// <summary>
        /// Set once the revoke alert has been shown. IsRevoke itself stays true, so without this
        /// flag every later activation would show the alert and clear settings again.
        /// </summary>
        private bool _isRevokeDialogShown;
        /// <summary>
        /// The server whose banners and help topics the screen shows.
        /// </summary>
        private GuServer _loadedServer;

        public LoginViewModel(ISupportContentProvider contentProvider)
        {
            _supportContentProvider = contentProvider;
            // The start screen offers no back navigation.
            CanGoBack = false;
        }

        public override void Activated()
        {
            base.Activated();

            // Handles the revoke case only on the first activation after Init passed isRevoke =
            // true.
            if (IsRevoke && !_isRevokeDialogShown)
            {
                var config = new AlertConfig
                {
                    Title = StringResources.Attention,
                    Message = StringResources.AccessСlosedАForGosuslugi,
                    OkText = StringResources.Close,
                };
                Mvx.Resolve<IUserDialogs>().Alert(config);
                _isRevokeDialogShown = true;

                // The alert is raised first, then stored authorization data is cleared, then the
                // owner is notified through OnRevoke.
                Helpers.Settings.ClearAuthorizationData();
                OnRevoke?.Invoke();

            }
            // The Custom option switches the server on its own screen; banners and help topics
            // are loaded again for it once this screen shows again.
            if (_loadedServer != RequestUrls.CurrentServer)
            {
                SetServer(RequestUrls.CurrentServer);
            }
            // Called on every activation, even while a SetServer started just above is still
            // awaiting its loads; SetServer calls DataLoaded again once those finish.
            DataLoaded();
        }

        protected override void MetricaActivated()
        {
            base.MetricaActivated();

            if (IsFirstLaunch)
            {
                // IsFirstLaunch is cleared before reporting, so a second activation of the same
                // instance sends nothing.
                IsFirstLaunch = false; //to prevent double sending
                Mvx.Resolve<IMetrica>().ReportEvent("FirstUsageTutorial_activated");
            }
            ReportMetricaEvent();
        }

        /// <summary>
        /// Sends one NavigatedByAccessibilityStartScreen event per active accessibility mode. The
        /// event name is the same for both and only the Type parameter differs, so with voice
        /// access and high contrast both on, two events are sent.
        /// </summary>
        private void ReportMetricaEvent()
        {
            var access = Mvx.Resolve<IAccessibilityProvider>();
            var metrica = Mvx.Resolve<IMetrica>();
            if (access.AccessibilityVoiceApp)
            {
                var param = new MetricaParameter
                {
                    Parameters =
                    {
                        {
                            MetrikaEvents.Params.Type,
                            MetrikaEvents.Params.AccessibilityVoiceApp
                        }
                    }
                };

                metrica.ReportEvent(MetrikaEvents.NavigatedByAccessibilityStartScreen, param);
            }
            if (access.HightContrast)
            {
                var param = new MetricaParameter
                {
                    Parameters =
                    {
                        {
                            MetrikaEvents.Params.Type,
                            MetrikaEvents.Params.HighContrast
                        }
                    }
                };

                metrica.ReportEvent(MetrikaEvents.NavigatedByAccessibilityStartScreen, param);
            }
        }

        /// <summary>
        /// Each command property builds its MvxCommand on first read and returns that same instance
        /// afterwards.
        /// </summary>
        private MvxCommand _showAuthFormCommand;
        public ICommand ShowAuthFormCommand
        {
            get
            {
                _showAuthFormCommand = _showAuthFormCommand ?? new MvxCommand(DoShowAuthFormCommand);
                return _showAuthFormCommand;
            }
        }

        private MvxCommand _showRecoveryFromCommand;
        public ICommand ShowRecoveryFromCommand
        {
            get
            {
                _showRecoveryFromCommand = _showRecoveryFromCommand ?? new MvxCommand(DoShowRecoveryFromCommand);
                return _showRecoveryFromCommand;
            }
        }

        private MvxCommand _showMapsObjectsCommand;
        public ICommand ShowMapsObjectsCommand
        {
            get
            {
                _showMapsObjectsCommand = _showMapsObjectsCommand ?? new MvxCommand(DoShowMapsObjectsCommand);
                return _showMapsObjectsCommand;
            }
        }

        private MvxCommand _showRegisterFormCommand;
        public ICommand ShowRegisterFormCommand
        {
            get
            {
                _showRegisterFormCommand = _showRegisterFormCommand ?? new MvxCommand(DoShowRegisterFormCommand);
                return _showRegisterFormCommand;
            }
        }

        private MvxCommand _showServicesInfoCommand;
        public ICommand ShowServicesInfoCommand
        {
            get
            {
                _showServicesInfoCommand = _showServicesInfoCommand ?? new MvxCommand(DoShowServicesInfoCommand);
                return _showServicesInfoCommand;
            }
        }

        private MvxCommand _supportCommand;
        public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }

        private MvxCommand _chooseEnvironmentCommand;

        public ICommand ChooseEnvironmentCommand
        {
            get
            {
                _chooseEnvironmentCommand = _chooseEnvironmentCommand ?? new MvxCommand(DoChooseEnvironmentCommand);
                return _chooseEnvironmentCommand;
            }
        }

        /// <summary>
        /// Takes the tapped Faq as the command parameter; DoSelectFaqCommand ignores null.
        /// </summary>
        private MvxCommand<Faq> _selectFaqCommand;

        public ICommand SelectFaqCommand
        {
            get
            {
                _selectFaqCommand = _selectFaqCommand ?? new MvxCommand<Faq>(DoSelectFaqCommand);
                return _selectFaqCommand;
            }
        }

        private MvxCommand _faqCommand;

        public ICommand FaqCommand
        {
            get
            {
                _faqCommand = _faqCommand ?? new MvxCommand(DoFaqCommand);
                return _faqCommand;
            }
        }
        
        private MvxCommand _checkNotoficationPermissionsCommand;

        public ICommand CheckNotoficationPermissionsCommand
        {
            get
            {
                _checkNotoficationPermissionsCommand = _checkNotoficationPermissionsCommand ?? new MvxCommand(DoCheckNotoficationPermissionsCommand);
                return _checkNotoficationPermissionsCommand;
            }
        }

        private bool _faqBlockIsVisible;

        public bool FaqBlockIsVisible
        {
            get { return _faqBlockIsVisible; }
            set
            {
                _faqBlockIsVisible = value;
                RaisePropertyChanged(() => FaqBlockIsVisible);
            }
        }

        private List<Faq> _faqList;

        public List<Faq> FaqList
        {
            get { return _faqList; }
            set
            {
                _faqList = value;
                RaisePropertyChanged(() => FaqList);
            }
        }

        /// <summary>
        /// Always false here.
        /// </summary>
        public bool CanChooseServer => false;

        public string Environment
        {
            // Reads the live RequestUrls.CurrentServer, so it can differ from _loadedServer until
            // Activated or SetServer catches up.
            get { return RequestUrls.CurrentServer.ToString(); }
        }

        public string GuVersion
        {
            get
            {
                // Uses the runtime type's assembly, so a subclass in another assembly shows that
                // assembly's version, formatted as the Version resource, a space, then the
                // four-part version.
                return $"{StringResources.Version} {GetType().GetTypeInfo().Assembly.GetName().Version}";
            }
        }

        public override string PageTitle
        {
            get { return StringResources.Login; }
        }

        /// <summary>
        /// Opens the support screen in unauthenticated mode and reports FaqScreenOpen. DoFaqCommand
        /// opens the same screen with the same argument but reports FaqQuestionOpen instead.
        /// </summary>
        private void DoSupportCommand()
        {
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters =
                {
                    {
                        MetrikaEvents.Params.Referer,
                        MetrikaEvents.SupportFormsParams.UnauthrozedFAQ
                    }
                }
            });
            ShowViewModel<SupportViewModel>(new {unauth = true});
        }

        private void DoShowMapsObjectsCommand()
        {
            ShowViewModel<Map.MapViewModel>();
        }

        private void DoShowServicesInfoCommand()
        {
            ShowViewModel<CatalogDepartmentsViewModel>();
        }

        /// <summary>
        /// Virtual so a subclass can send registration somewhere other than RegistrationViewModel.
        /// </summary>
        protected virtual void DoShowRegisterFormCommand()
        {
            ShowViewModel<RegistrationViewModel>();
        }

        private void DoShowAuthFormCommand()
        {
            // Passes this method itself to CheckHostReachability. The web sign-in screen opens
            // only when that call returns true.
            if (CheckHostReachability(DoShowAuthFormCommand))
            {
                ShowViewModel<WebAuthViewModel>();
            }
        }

        private void DoShowRecoveryFromCommand()
        {
            if (CheckHostReachability(DoShowRecoveryFromCommand))
            {
                // Opens the same web screen as sign-in, with isRecovery = true.
                ShowViewModel<WebAuthViewModel>(new {isRecovery = true});
            }
        }

        /// <summary>
        /// Offers seven fixed servers, each applied at once through SetServer, which also reloads
        /// the content. The Custom option opens a separate settings screen instead.
        /// </summary>
        private void DoChooseEnvironmentCommand()
        {
            var userDialogs = Mvx.Resolve<IUserDialogs>();
            userDialogs.ActionSheet(new ActionSheetConfig
            {
                Title = "Использовать сервер:",
                Options = new List<ActionSheetOption>
                {
                    new ActionSheetOption("Prod", () => SetServer(GuServer.Prod)),
                    new ActionSheetOption("Svcdev", () => SetServer(GuServer.SvcDev)),
                    new ActionSheetOption("Devfed", () => SetServer(GuServer.Devfed)),
                    new ActionSheetOption("Uat", () => SetServer(GuServer.Uat)),
                    new ActionSheetOption("Express", () => SetServer(GuServer.Express)),
                    new ActionSheetOption("Demo1", () => SetServer(GuServer.Demo1)),
                    new ActionSheetOption("RC", () => SetServer(GuServer.Rc)),
                    new ActionSheetOption("Custom", () => ShowViewModel<CustomEnvironmentSettingsViewModel>()),
                }
            });
        }

        private void DoSelectFaqCommand(Faq faq)
        {
            // A null parameter does nothing: no metric and no navigation.
            if (faq != null)
            {
                ReportMetricaEvent(MetrikaEvents.Params.FaqQuestionOpen, new MetricaParameter
                {
                    Parameters =
                    {
                        {
                            MetrikaEvents.SupportFormsParams.MainNA,
                            faq.Question
                        }
                    }
                });
                ShowViewModel<SupportQuestionDetailsViewModel>(
                    new
                    {
                        questionId = faq.Id,
                        date = DateTime.Now.Millisecond,
                        code = faq.Code,
                    });
            }
        }

        private void DoFaqCommand()
        {
            ReportMetricaEvent(MetrikaEvents.Params.FaqQuestionOpen, new MetricaParameter
            {
                Parameters =
                {
                    {
                        MetrikaEvents.Params.Referer,
                        MetrikaEvents.SupportFormsParams.UnauthrozedFAQ
                    }
                }
            });
            ShowViewModel<SupportViewModel>(new {unauth = true});
        }

        private void DoCheckNotoficationPermissionsCommand()
        {
            // Passes this view model to the shared helper instance.
            PermissionsCheckHelper.GetInstance().CheckNotificationPermissions(this);
        }

        /// <summary>
        /// Expected before the first Activated. Selecting Prod here sets _loadedServer, so the
        /// first activation does not reload unless the current server changed in the meantime.
        /// </summary>
        public void Init(bool isFirstLaunch, bool isRevoke)
        {
            IsFirstLaunch = isFirstLaunch;
            IsRevoke = isRevoke;
            SetServer(GuServer.Prod);
        }

        /// <summary>
        /// Async void, so callers cannot await it and an exception from the loads is not returned
        /// to them. _loadedServer is assigned before the first await, which keeps Activated from
        /// starting a second load for the same server while this one runs.
        /// </summary>
        private async void SetServer(GuServer server)
        {
            _loadedServer = server;
            RequestUrls.CurrentServer = server;
            Helpers.Settings.ServerType = RequestUrls.CurrentServer;
            await BannersContainer.GetUnauthorizedBanners();
            await GetFaqs();
            DataLoaded();
        }

        /// <summary>
        /// Requests one fixed help category. When the request succeeds with at least one question,
        /// the first three are kept: for 5 questions FaqList holds items 0–2, and for 2 it holds
        /// both. On an error or an empty list, FaqList keeps its previous value.
        /// </summary>
        private async Task GetFaqs()
        {
            var response = await _supportContentProvider.GetFaqCategory("spravka_v_mp_gosuslugi_na", true);
            if (!response.HasError)
            {
                if (response.Data?.Content?.Faqs?.Count > 0)
                {
                    FaqList = response.Data.Content.Faqs.Take(3).ToList();
                }
            }

            // Computed from Data whether or not HasError is set. A null anywhere in the chain
            // compares as false and hides the block.
            FaqBlockIsVisible = response.Data?.Content?.Faqs?.Count > 0;
        }
    }
}
