/*
 * Backs the detail page for a single consent. Init receives the request flag, an id and optionally
 * the consent as a JSON string, which it deserializes into ConsentsDetails; Activated then signals
 * DataLoaded only if that produced an item. The accept, deny and revoke commands send the session
 * user id and the consent id to the consents content provider. Each passes its response to
 * CheckServiceResponse together with a Close(this) action, and on success sets BannerState and
 * shows the banner. BannerText is derived from BannerState, and the close command closes the page
 * and hides the banner.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Consents
{  
    /// <summary>
    /// Детализация Согласия (страница с одним согласием)
    /// </summary>
    public class ConsentsDetailsViewModel : BusyCapableViewModel
    {        
        /// <summary>
        /// Each command is created on first read of its property and cached here, so bindings
        /// always receive the same instance.
        /// </summary>
        MvxCommand _acceptConsentCommand;
        MvxCommand _denyConsentCommand;
        MvxCommand _revokeConsentCommand;

        private string _id;
        private bool _isRequest;
        private bool _isArchive;
        /// <summary>
        /// Init assigns this field directly, bypassing the ConsentsDetails setter, so no change
        /// notification is raised during initialization.
        /// </summary>
        private ConsentsItemDecor _consentsDetail;
        MvxCommand _closeConsentCommand;
        bool _consentsBannerVisible;
        ConsentsState _bannerState;

        private readonly IConsentsContentProvider _consentsContentProvider;

        /// <summary>
        /// A request always gets the request title, whatever the archive flag; otherwise the
        /// archive flag picks the title, e.g. _isRequest=false and _isArchive=true gives the
        /// archive title.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                if(!_isRequest)
                {
                   return _isArchive 
                       ? StringResources.ConsentsDetailsTitleArchive 
                       : StringResources.ConsentsDetailsTitleActive;
                }

                return StringResources.ConsentDetailsTitleRequest;
            }
        }

        public ConsentsDetailsViewModel(ICommonObjectsService commonObjectsService)
        {
            // The provider is resolved once from the MvvmCross IoC container and reused by all
            // three consent commands.
            _consentsContentProvider = Mvx.Resolve<IConsentsContentProvider>();
        }

        public void Init(bool isRequest, string id, string consentsItemString)
        {
            _isRequest = isRequest;
            _id = id;
            // A null or empty string leaves the details null, which makes IsArchive false and
            // keeps Activated from calling DataLoaded.
            if (!string.IsNullOrEmpty(consentsItemString))
            {
                _consentsDetail = 
                    Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<ConsentsItemDecor>(consentsItemString);
            }

            // Assigned through the property so that the archive flag raises its change
            // notification.
            IsArchive = ConsentsDetails != null && ConsentsDetails.IsArchive;
        }

        public ICommand CloseConsentCommand
        {
            get
            {
                _closeConsentCommand = _closeConsentCommand ?? new MvxCommand(
                                           DoCloseConsentCommand);
                return _closeConsentCommand;
            }
        }

        private void DoCloseConsentCommand()
        {
            Close(this);
            ConsentsBannerVisible = false;
        }

        public bool IsRequest
        {
            get { return _isRequest; } set { _isRequest = value; RaisePropertyChanged(() => IsRequest); }
        }

        public bool IsArchive
        {
            get { return _isArchive; } set { _isArchive = value; RaisePropertyChanged(() => IsArchive); }
        }

        /// <summary>
        /// Revoke is offered only for a consent that is neither archived nor a request and whose
        /// Sysname is not "DIGITAL_OFFER"; it reads ConsentsDetails, so it depends on Init having
        /// supplied an item.
        /// </summary>
        public bool revokeButtonVisible => !IsArchive && !_isRequest && ConsentsDetails.Sysname != "DIGITAL_OFFER";

        public override void Activated()
        {
            base.Activated();
            if(ConsentsDetails != null) DataLoaded();
        }

        public ConsentsItemDecor ConsentsDetails
        {
            get { return _consentsDetail; }
            set
            {
                _consentsDetail = value;
                RaisePropertyChanged(() => ConsentsDetails);
                // Also notifies through the nested path, so bindings to
                // ConsentsDetails.IsEditNotAllow refresh when the item is replaced.
                RaisePropertyChanged(() => ConsentsDetails.IsEditNotAllow);
            }
        }

        public bool ConsentsBannerVisible
        {
            get { return _consentsBannerVisible; }
            set { _consentsBannerVisible = value;
                RaisePropertyChanged(() => ConsentsBannerVisible);
            }
        }

        public ConsentsState BannerState
        {
            get { return _bannerState; }
            set
            {
                _bannerState = value;
                RaisePropertyChanged(() => BannerState);
                // BannerText is computed from BannerState, so a state change must announce both.
                RaisePropertyChanged(() => BannerText);
            }
        }

        public string BannerText
        {
            get
            {
                switch(BannerState)
                {
                    case ConsentsState.Accept:
                        return StringResources.ConsentsStateAccept;
                    case ConsentsState.Reject:
                        return StringResources.ConsentsStateReject;
                    case ConsentsState.Revoke:
                        return StringResources.ConsentsStateRevoke;
                }
                // Any state other than Accept, Reject or Revoke falls through to the generic error
                // text.
                return StringResources.SomethingWentWrong;
            }
        }

        public bool CheckBoxVisibility
        {
            // This is the exact negation of LineBoxVisibility, so exactly one of the check box and
            // the line box is visible. For example, an editable request shows only the check box.
            get { return !ConsentsDetails.IsEditNotAllow && ConsentsDetails.IsRequest; }
        }

        public bool LineBoxVisibility
        {
            get { return ConsentsDetails.IsEditNotAllow || !ConsentsDetails.IsRequest; }
        }

        public ICommand AcceptConsentCommand 
        {
            get
            {
                _acceptConsentCommand = _acceptConsentCommand ?? new MvxCommand(
                    DoAcceptConsentCommand);
                return _acceptConsentCommand;
            } 
        }        

        public ICommand DenyConsentCommand
        {
            get
            {
                _denyConsentCommand = _denyConsentCommand ?? new MvxCommand(
                    DoRejectCommand);
                return _denyConsentCommand;
            }
        }        

        public ICommand RevokeConsentCommand
        {
            get
            {
                _revokeConsentCommand = _revokeConsentCommand ?? new MvxCommand(
                    DoRevokeConsentCommand);
                return _revokeConsentCommand;
            }
        }

        private async void DoAcceptConsentCommand()
        {            
            // The accept call is the only one that also sends the consent's scope from MakeScope.
            var response = await 
                _consentsContentProvider.AcceptConsent(Session.Instance.UserId, ConsentsDetails.Id, ConsentsDetails.MakeScope());
           
             // The null-conditional chain lets a missing response or Data reach the comparison
             // without throwing. Only this one response code takes the alert branch.
             if (response?.Data?.Code != null && response.Data.Code == "VALNOZO-036718")
             {
                 Mvx.Resolve<Acr.UserDialogs.IUserDialogs>().Alert(new Acr.UserDialogs.AlertConfig
                 {
                     Message = StringResources.ConsentOfferPopUp_AlertText,
                     OkText = StringResources.Continue,
                     OnAction =  () => 
                     {    
                         // Choosing OK opens the profile offer page under RequestUrls.BaseValnozo
                         // in the browser, and no success banner is shown.
                         Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage($"{RequestUrls.BaseValnozo}profile/offer");
                     }
                 });
             }
             else if (CheckServiceResponse(response, () => Close(this)))
             {
                 // The state is set before visibility so that BannerText is already current when
                 // the banner appears.
                 BannerState = ConsentsState.Accept;
                 ConsentsBannerVisible = true;
             }                                
        }

        private async void DoRejectCommand()
        {            
            var rejectConsents = await _consentsContentProvider.DenyConsent(Session.Instance.UserId, ConsentsDetails.Id);
            if (CheckServiceResponse(rejectConsents, () => Close(this)))
            {                
                BannerState = ConsentsState.Reject;
                ConsentsBannerVisible = true;
            }
        }

        private async void DoRevokeConsentCommand()
        {
            var revokeConsent = await _consentsContentProvider.RevokeConsent(Session.Instance.UserId, ConsentsDetails.Id);
            if (CheckServiceResponse(revokeConsent, () => Close(this)))
            {
                BannerState = ConsentsState.Revoke;
                ConsentsBannerVisible = true;
            }
        }        
    }
}
