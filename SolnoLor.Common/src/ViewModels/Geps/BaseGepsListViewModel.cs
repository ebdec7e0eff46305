/*
 * Shared base for the mail list screens. It holds the content provider that derived view models
 * query, and it exposes lazily created commands for opening delivery settings and creating a
 * draft. It also keeps the online banner flag, which CheckOlineGepsStatus sets from the provider's
 * agreement status. Setters raise change notifications so bound views refresh.
 */
namespace SolnoLor.Common.ViewModels.Geps
{
    using System.Threading.Tasks;
    using System.Windows.Input;
    using global::SolnoLor.Common;
    using MvvmCross.Core.ViewModels;
    using SolnoLor.Common.ViewModels.Base;
    using SolnoLor.ContentProviders.Face;
    using SolnoLor.Entities.Geps;

    public abstract class BaseGepsListViewModel : BusyCapableViewModel
    {
        private MvxCommand _createDraftOrMessageCommand;
        private bool _isDeliveryConfirmed;
        private MvxCommand _openDeliverySettingsCommand;
        protected IGepsContentProvider GepsContentProvider;
        private bool _isOnlineGepsBannerVisible;

        protected BaseGepsListViewModel(IGepsContentProvider gepsContentProvider)
        {
            GepsContentProvider = gepsContentProvider;
        }

        public ICommand OpenDeliverySettingsCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding gets the
                // same instance.
                _openDeliverySettingsCommand = _openDeliverySettingsCommand ??
                                               new MvxCommand(DoOpenDeliverySettingsCommand);
                return _openDeliverySettingsCommand;
            }
        }

        public ICommand CreateDraftOrMessageCommand
        {
            get
            {
                _createDraftOrMessageCommand = _createDraftOrMessageCommand ??
                                               new MvxCommand(DoCreateDraftOrMessageCommand);
                return _createDraftOrMessageCommand;
            }
        }

        [System.Obsolete]
        public bool IsDeliveryConfirmed
        {
            get
            {
                return _isDeliveryConfirmed;
            }
            set
            {
                _isDeliveryConfirmed = value;
                RaisePropertyChanged(() => IsDeliveryConfirmed);
                // DeliveryButtonText is raised too, so a control bound to it re-reads its text
                // whenever this flag changes.
                RaisePropertyChanged(() => DeliveryButtonText);
            }
        }

        public bool IsOnlineGepsBannerVisible
        {
            get
            {
                return _isOnlineGepsBannerVisible;
            }
            set
            {
                _isOnlineGepsBannerVisible = value;
                RaisePropertyChanged(() => IsOnlineGepsBannerVisible);
            }
        }

        public string DeliveryButtonText
        {
            get
            {
                return StringResources.GepsList_OnlineGepsBannerText;
            }
        }

        protected async Task CheckOlineGepsStatus()
        {
            // An error response leaves the banner as it was; only a successful response updates
            // it.
            var onlineGepsStatusResp = await GepsContentProvider.GetAgreementStatus();
            if (!onlineGepsStatusResp.HasError)
            {
                // The assignment is posted to the main thread because the continuation after the
                // await may run elsewhere and the setter raises a bound property change. The
                // banner shows only for the SUBSCRIBED status.
                Dispatcher.RequestMainThreadAction(
                    () => IsOnlineGepsBannerVisible = onlineGepsStatusResp.Data.Status == AgreementStatus.SUBSCRIBED);
            }
        }

        private void DoCreateDraftOrMessageCommand()
        {

        }

        private void DoOpenDeliverySettingsCommand()
        {
            ShowViewModel<MailSettingsViewModel>();
        }
    }
}
