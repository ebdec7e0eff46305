/*
 * Runs the business variant of the services screen. It decides whether the informer cards and the
 * services block are visible from the employee's access rights. Those rights are read from the
 * common objects service, taken from OrgDataLoaded messages, or re-read whenever the informer
 * collection changes. Activated builds the informers, subscribes to OrgDataLoaded and applies the
 * rights, and Deactivated must later drop that subscription with the stored token. The screen also
 * loads FAQs for an access code chosen by rights, and it refetches once when a cached answer
 * arrives while a settings flag asks for an update.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Collections.Specialized;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Business.Messages;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.Business.ViewModels.Informers;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Orgs;
using System.Threading.Tasks;

namespace SolnoLor.Common.Business.ViewModels
{
    public class ServicesViewModel_Business : ServicesViewModel
    {
        private readonly ICommonObjectsService _commonObjectsService;
        private readonly IMvxMessenger _messenger;
        private readonly ISupportContentProvider _supportContentProvider;
        private MvxCommand _catalogCommand;
        private MvxSubscriptionToken _token;
        private readonly InformersContainer _informerContainer;
        private bool _showInformers;
        private bool _showServices;

        /// <summary>
        /// This is a hard cast, so DoSelectInformerCommand needs the injected container to be an
        /// InformersContainer_Business, or reading this property throws InvalidCastException.
        /// </summary>
        private InformersContainer_Business InformersContainerBusiness => (InformersContainer_Business) _informerContainer;

        public ServicesViewModel_Business(IMvxMessenger messenger, ICommonObjectsService commonObjectsService, InformersContainer informersContainer, CatalogServicesContainer catalogContainer, IFeedContentProvider feedContentProvider, ISupportContentProvider supportContentProvider, IGepsContentProvider gepsContentProvider, IConsentsContentProvider consentsContentProvider)
            : base(commonObjectsService, informersContainer, catalogContainer, feedContentProvider, supportContentProvider, gepsContentProvider, consentsContentProvider)
        {            
            _informerContainer = informersContainer;
            _messenger = messenger;
            _commonObjectsService = commonObjectsService;
            _supportContentProvider = supportContentProvider;
        }

        private void DoCatalogCommand()
        {
            ReportMetricaEvent(MetrikaEvents.CatalogScreenOpen, MetrikaEvents.Params.Main, MetrikaEvents.Params.Screen);
            // The parameter carries the current time in ticks, so each navigation passes a
            // different value.
            ShowViewModel<ServicesTabListViewModel>(new ServicesTabListViewModel.Parameter { Date = DateTime.Now.Ticks });
        }

        public ICommand CatalogCommand
        {
            get
            {
                // The command is built on first access and the same instance is returned
                // afterwards.
                _catalogCommand = _catalogCommand ?? new MvxCommand(this.DoCatalogCommand);
                return _catalogCommand;
            }
        }

        public bool ShowInformers
        {
            get { return _showInformers; }
            set
            {
                _showInformers = value;

                // Change notification is raised on every set, even when the value is unchanged.
                RaisePropertyChanged(() => ShowInformers);
            }
        }

        public bool ShowServices
        {
            get { return _showServices; }
            set
            {
                _showServices = value;

                RaisePropertyChanged(() => ShowServices);
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            if(_informerContainer != null && _informerContainer.Informers != null)
            {
                // Each add or removal of a card recomputes the screen state, so ShowInformers
                // follows the card count.
                _informerContainer.Informers.CollectionChanged += this.OnInformersPropertyChanged;
            }
        }

        private void OnInformersPropertyChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // When no AccessRights object is stored, WithoutAccess is used, which lands in the
            // default branch and hides both blocks.
            var accessRights = _commonObjectsService.Contains<AccessRights>() ? _commonObjectsService.GetObject<AccessRights>().Rights : EmployeeAccessRights.WithoutAccess;
            this.SetScreenStateByAccessRights(accessRights);
        }

        public void Init()
        {
            Settings.NeedUpdateDashboardFeed = true;
        }

        public override void Activated()
        {
            // The cards of the chosen organisation; the PIN screen only clears them.
            _informerContainer?.CreateInformers();
            // Informers are created before the base activation and before the rights are applied,
            // so hasInformers reflects the freshly built cards.
            base.Activated();

            var accessRights = _commonObjectsService.Contains<AccessRights>() ? _commonObjectsService.GetObject<AccessRights>().Rights : EmployeeAccessRights.WithoutAccess;
            // The token is kept in _token because Deactivated needs it to unsubscribe, and a later
            // Activated overwrites it.
            _token = _messenger.SubscribeOnMainThread<OrgDataLoaded>(this.OnOrgDataLoaded);
            this.SetScreenStateByAccessRights(accessRights);
            
        }

        public override void Deactivated()
        {
            base.Deactivated();

            _messenger.Unsubscribe<OrgDataLoaded>(_token);


        }

        private void OnOrgDataLoaded(OrgDataLoaded ev)
        {
            // This uses the rights carried by the message, not the ones stored in the common
            // objects service.
            this.SetScreenStateByAccessRights(ev.Rights);
        }

        private void SetScreenStateByAccessRights(EmployeeAccessRights rights)
        {
            // A null container or a null collection makes the lifted comparison false, so
            // hasInformers is false rather than an exception.
            var hasInformers = _informerContainer?.Informers?.Count > 0;

                        

            switch (rights)
            {
                // Employees with drafts access see services but never informers.
                case EmployeeAccessRights.EmployeeWithDraftsAccess:
                    {
                        this.ShowInformers = false;
                        this.ShowServices = true;

                        break;
                    }
                case EmployeeAccessRights.ProfileAdmin:
                case EmployeeAccessRights.User:
                case EmployeeAccessRights.OrganisationChief:
                    {
                        // Informers show only when at least one card exists, for example Count 0
                        // gives false and Count 2 gives true.
                        this.ShowInformers = hasInformers;
                        this.ShowServices = true;
                        break;
                    }
                // WithoutAccess and any other value hide both blocks.
                default:
                    {
                        this.ShowInformers = false;
                        this.ShowServices = false;
                        break;
                    }
            }
        }

        protected override void DoSelectInformerCommand(IInformerEntityViewModel informer)
        {
            // When both the Gibdd and Judicial informers are in ScreenFlow, InformerSelect gets
            // false, and in every other case it gets true.
            var isGibddIfnScreenflow = InformersContainerBusiness.Gibdd.Status == ServiceInformerStatus.ScreenFlow &&
                                       InformersContainerBusiness.Judicial.Status == ServiceInformerStatus.ScreenFlow;

            informer.InformerSelect(!isGibddIfnScreenflow);
        }
        protected override async Task GetFaqs(bool forceReset = false)
        {
            // A loaded FaqList is reused unless forceReset is set.
            if (this.FaqList == null || forceReset)
            {
                this.ShowIndicator();

                var rights = _commonObjectsService.Contains<AccessRights>() ? _commonObjectsService.GetObject<AccessRights>().Rights : EmployeeAccessRights.WithoutAccess;
                string accessCode = null;

                // User has no case of its own, so it shares the no-rules code with WithoutAccess.
                switch (rights)
                {
                    case EmployeeAccessRights.OrganisationChief:
                        accessCode = "main_mpbiz_chief";
                        break;
                    case EmployeeAccessRights.ProfileAdmin:
                        accessCode = "main_mpbiz_admin";
                        break;
                    case EmployeeAccessRights.EmployeeWithDraftsAccess:
                        accessCode = "main_mpbiz_draftable";
                        break;
                    default:
                        accessCode = "main_mpbiz_no_rules";
                        break;
                }
                

                var faqResponse = await _supportContentProvider.GetFaqCategory(accessCode, false);

                // The indicator is hidden before the error check, so it is cleared on both the
                // error and success paths.
                this.HideIndicator();
                
                // On error the previous FaqList, possibly null, is left as it was.
                if (faqResponse.HasError)
                    return;

                // A null or empty FAQ list also leaves FaqList untouched.
                if (faqResponse.Data?.Content?.Faqs?.Any() ?? false)
                {
                    this.FaqList = faqResponse.Data.Content.Faqs;

                    // The flag is cleared before the recursive forced call, so a cached answer
                    // triggers at most one extra fetch per flag set, and the forced call replaces
                    // the cached list when it succeeds.
                    if (faqResponse.Data.IsFromLocalCache && Settings.NeedUpdateFaqsMain)
                    {
                        Settings.NeedUpdateFaqsMain = false;
                        await this.GetFaqs(true);
                    }
                }
            }
        }
    }
}
