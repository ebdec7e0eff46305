/*
 * Lets the user edit four base addresses for a custom server environment and switch the app to it.
 * Init fills the backing fields from Settings, putting in a fixed default wherever a stored value
 * is null or empty. The bound properties raise change notifications as the user edits them. Saving
 * writes all four values back to Settings, switches the current server to Custom, resets and
 * reloads the catalog, and then navigates back. Navigation back does not wait for the catalog
 * reload to finish.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels
{
    public class CustomEnvironmentSettingsViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Writes the backing fields directly, so no change notifications are raised while the form
        /// is first filled.
        /// </summary>
        public void Init()
        {
            InitFields();
        }

        public override async void Activated()
        {
            base.Activated();

            DataLoaded();
        }

        public override string PageTitle
        {
            get { return StringResources.CustomEnviromentSettings; }
        }

        public ICommand SaveCommand
        {
            // Created on first access and reused after that, so bindings always get the same
            // command instance.
            get { return _saveCommand = _saveCommand ?? new MvxCommand(DoSaveCommand); }
        }


        private MvxCommand _saveCommand;

        public string BaseGuUrl
        {
            get { return _baseGuUrl; }
            set
            {
                _baseGuUrl = value;
                RaisePropertyChanged(() => BaseGuUrl);
            }
        }

        public string BetaPortalUrl
        {
            get { return _betaPortalUrl; }
            set
            {
                _betaPortalUrl = value;
                RaisePropertyChanged(() => BetaPortalUrl);
            }
        }

        public string LkPortalUrl
        {
            get { return _lkPortalUrl; }
            set
            {
                _lkPortalUrl = value;
                RaisePropertyChanged(() => LkPortalUrl);
            }
        }

        public string BaseValnozo
        {
            get { return _baseValnozo; }
            set
            {
                _baseValnozo = value;
                RaisePropertyChanged(() => BaseValnozo);
            }
        }

        private string _baseGuUrl;
        private string _betaPortalUrl;
        private string _lkPortalUrl;
        private string _baseValnozo;

        /// <summary>
        /// Each value is read from Settings, and a null or empty value is replaced by a fixed
        /// default, so the form never opens with a blank field.
        /// </summary>
        private void InitFields()
        {
            _baseGuUrl = Settings.CustomBaseGuUrl;
            if (string.IsNullOrEmpty(_baseGuUrl))
            {
                _baseGuUrl = @"http://main-dev.test.example/";
            }

            _betaPortalUrl = Settings.CustomBetaPortalUrl;
            if (string.IsNullOrEmpty(_betaPortalUrl))
            {
                _betaPortalUrl = @"http://beta-dev.test.example/";
            }

            _lkPortalUrl = Settings.CustomLkPortalUrl;
            if (string.IsNullOrEmpty(_lkPortalUrl))
            {
                _lkPortalUrl = @"https://lk-dev.test.example/";
            }

            _baseValnozo = Settings.CustomBaseValnozo;
            if (string.IsNullOrEmpty(_baseValnozo))
            {
                _baseValnozo = @"https://auth-portal1.test.example/";
            }
        }

        /// <summary>
        /// The values are saved exactly as edited, empty strings included; the next Init turns an
        /// empty value back into its default. Persisting happens before the server switch, and
        /// navigation back comes last.
        /// </summary>
        private void DoSaveCommand()
        {
            Settings.CustomBaseGuUrl = BaseGuUrl;
            Settings.CustomBetaPortalUrl = BetaPortalUrl;
            Settings.CustomLkPortalUrl = LkPortalUrl;
            Settings.CustomBaseValnozo = BaseValnozo;


            // SetServer is async void, so this call returns at its first await, and GoBackCommand
            // runs while LoadCatalog may still be in progress.
            SetServer(GuServer.Custom);

            GoBackCommand.Execute(null);
        }

        private async void SetServer(GuServer server)
        {
            var _catalogServicesContainer = Mvx.Resolve<Catalog.CatalogServicesContainer>();

            // CurrentServer is set first, and Settings.ServerType is then copied from it, so both
            // hold the same server.
            RequestUrls.CurrentServer = server;
            Settings.ServerType = RequestUrls.CurrentServer;
            // Clearing IsDataLoaded before LoadCatalog marks the catalog as stale until the reload
            // for the new server completes.
            _catalogServicesContainer.IsDataLoaded = false;
            await _catalogServicesContainer.LoadCatalog();
        }
    }
}
