/*
 * Backs a screen where the user turns down a third-party request made through a service, and can
 * choose to block that service as well. Init stores the service name, organization name and
 * request id. The display texts and the server call made by ReadyCommand read these stored values,
 * so Init has to run before either is used. ReadyCommand logs a metrics event, sends a block or
 * reject request under a busy indicator, and closes the screen when the response check passes.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Orders
{
    public class ThirdPartyOrderRejectionViewModel : BusyCapableViewModel
    {
        private readonly IOrderContentProvider _orderContentProvider;

        private string _serviceName;
        private string _thirdPartyOrgName;
        private string _requestTpInfoId;

        private bool _isServiceBlocked;
        public override string PageTitle => StringResources.ThirdPartyOrderRejection_PageTitle;

        public ThirdPartyOrderRejectionViewModel(IOrderContentProvider orderContentProvider)
        {
            _orderContentProvider = orderContentProvider;
        }

        public bool IsServiceBlocked
        {
            get
            {
                return _isServiceBlocked;
            }
            set
            {
                _isServiceBlocked = value;
                // The view's checkbox binds to this property, and this notification keeps the
                // binding in sync.
                RaisePropertyChanged(() => IsServiceBlocked);
            }
        }

        /// <summary>
        /// These texts are rebuilt from Init's stored fields on every read, and no change
        /// notification is raised for them.
        /// </summary>
        public string TitleText => StringResources.ThirdPartyOrderRejection_TitleFormat.F(_serviceName);

        public string CheckboxText => StringResources.ThirdPartyOrderRejection_CheckboxTextFormat.F(_thirdPartyOrgName);

        public string InfoText => StringResources.ThirdPartyOrderRejection_InfoFormat.F(_thirdPartyOrgName,
            RequestUrls.LkBannedServices);

        public string InfoTextDroid => StringResources.ThirdPartyOrderRejection_InfoFormatDroid.F(_thirdPartyOrgName,
            RequestUrls.LkBannedServices);


        private MvxCommand _readyCommand;

        public ICommand ReadyCommand
        {
            get
            {
                // The command is created on first access and the same instance is reused after
                // that.
                _readyCommand = _readyCommand ?? new MvxCommand(DoReadyCommand);
                return _readyCommand;
            }
        }

        private MvxCommand _gotoSettingsCommand;

        public ICommand GoToSettingsCommand
        {
            get
            {
                _gotoSettingsCommand = _gotoSettingsCommand ?? new MvxCommand(DoGoToSettingsCommand);
                return _gotoSettingsCommand;
            }
        }

        private async void DoGoToSettingsCommand()
        {
            // The browser service is looked up from the container when the command runs, not
            // injected through the constructor.
            var webTask = Mvx.Resolve<IMvxWebBrowserTask>();

            webTask.ShowWebPage(RequestUrls.LkBannedServices);
        }

        private async void DoReadyCommand()
        {
            ReportMetricaEvent(IsServiceBlocked
                ? MetrikaEvents.ThirdPartyOrderBlock
                : MetrikaEvents.ThirdPartyOrderReject, _serviceName, "parameter");

            ShowIndicator(null);
            // The checkbox state picks the call: blocking the service when checked, otherwise
            // rejecting only this request.
            var result = IsServiceBlocked
                ? await _orderContentProvider.ThirdPartyBlock(_requestTpInfoId)
                : await _orderContentProvider.ThirdPartyReject(_requestTpInfoId);

            HideIndicator();

            // This method is passed to CheckServiceResponse together with the error text, and the
            // screen closes only when the check returns true.
            if (CheckServiceResponse(result, DoReadyCommand, CommonStrings.ServiceNotAvailable_OrderDetails))
                Close(this);

        }

        public void Init(string serviceName, string thirdPartyOrgName, string requestTpInfoId)
        {
            _serviceName = serviceName;
            _thirdPartyOrgName = thirdPartyOrgName;
            _requestTpInfoId = requestTpInfoId;
        }
    }
}
