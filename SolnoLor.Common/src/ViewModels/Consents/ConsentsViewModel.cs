/*
 * Shows the current user's personal-data consents in three groups (pending requests, active and
 * archived) and lets the user accept or reject requests. Each activation loads the full list from
 * the consents content provider. Assigning that list to ConsentsAll raises change notifications
 * for every derived list and flag, marks the first item of each group and subscribes to the items'
 * ConsentEvent. Item events are routed by state to accept, reject or detail navigation. A
 * successful accept or reject shows a banner, closing the banner reloads the list, and
 * deactivation detaches the item handlers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Profile;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform.Platform;

namespace SolnoLor.Common.ViewModels.Consents
{
    public class ConsentsViewModel : BusyCapableViewModel
    {
        private readonly IConsentsContentProvider _consentsContentProvider;
        /// <summary>
        /// Single source for the three group lists. They are recomputed from it on every read, so
        /// replacing this list is the only way the groups change.
        /// </summary>
        private List<ConsentsItemDecor> _consentsAll;

        public override string PageTitle
        {
            get { return StringResources.ConsentProcessingPersonalData; }
        }

        public string ConsentEmptyText
        {
            get { return StringResources.ConsentEmptyText; }
        }

        public string TitleRequest
        {
            get { return StringResources.ConsentTitleRequest; }
        }

        public string TitleActive
        {
            get { return StringResources.ConsentsTitleActive; }
        }

        public string EmptyConsentActiveText
        {
            // Depends on the request group, which is why RaiseAllProperty also raises this
            // property whenever ConsentsAll changes.
            get { return HasConsentsRequest ? StringResources.ConsentEmptyActiveHasRequest : StringResources.ConsentEmptyActiveText; }
        }

        public bool HasConsents
        {
            // The null-conditional makes the comparison lifted, so a null list yields false rather
            // than throwing. The same holds for the other Has* flags.
            get { return ConsentsAll?.Count > 0; }
        }

        public bool HasConsentsActive
        {
            get { return ConsentsActive?.Count > 0; }
        }

        public bool HasConsentsRequest
        {
            get { return ConsentsRequest?.Count > 0; }
        }

        public bool HasConsentsArchive
        {
            get { return ConsentsArchive?.Count > 0; }
        }

        #region Команды

        private MvxCommand<ConsentsItemDecor> _openConsentsDetailsCommand;

        public ICommand OpenConsentsDetailsCommand
        {
            get
            {
                // Created lazily on first read and reused afterwards, so bindings keep the same
                // command instance.
                _openConsentsDetailsCommand = _openConsentsDetailsCommand ??
                                              new MvxCommand<ConsentsItemDecor>(DoOpenDetailedConsentsCommand);
                return _openConsentsDetailsCommand;
            }
        }

        private MvxCommand _openConsentsArchiveCommand;

        public ICommand OpenConsentsArchiveCommand
        {
            get { _openConsentsArchiveCommand = _openConsentsArchiveCommand ?? new MvxCommand(DoOpenArchiveConsentsCommand); return _openConsentsArchiveCommand; }
        }


        public void DoOpenDetailedConsentsCommand(ConsentsItemDecor item)
        {
            if (item != null)
            {
                // The item travels to the details screen as a JSON string, together with its
                // request flag and id as separate navigation parameters.
                var jsonString = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(item);
                ShowViewModel<ConsentsDetailsViewModel>(new { isRequest = item.IsRequest, id = item.Id, consentsItemString = jsonString });
            }
        }

        public void DoOpenArchiveConsentsCommand()
        {
            // Navigation happens only when there is at least one archived item. An empty archive
            // leaves the user on this screen.
            if (ConsentsArchive != null && ConsentsArchive.Count > 0)
            {
                var jsonString = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(ConsentsArchive);
                ShowViewModel<ConsentsArchiveViewModel>(new { consentsArchive = jsonString });
            }
        }
        #endregion

        #region Инициализация

        public ConsentsViewModel()
        {
            _consentsContentProvider = Mvx.Resolve<IConsentsContentProvider>();
        }

        public void Init()
        {
            // Runs before the first load so the accept/reject banner starts hidden.
            ConsentsBannerVisible = false;
        }

        public override void Activated()
        {
            base.Activated();
            // Reloads on every activation, including returns from the details or archive screens.
            LoadConsentAsync();
        }

        private async void LoadConsentAsync()
        {
            // The indicator is shown synchronously. The method then yields at the await, so
            // callers continue before the data arrives.
            ShowIndicator(StringResources.Loading);

            var response = await _consentsContentProvider.GetActiveAndArchivedConsents(Session.Instance.UserId);

            HideIndicator();

            // A failing check is given a callback that closes this view model. A failed check or a
            // null Data both fall through to the error branch.
            if (CheckServiceResponse(response, () => { Close(this); }) && response.Data != null)
            {
                // If Elements is null, ConsentsAll becomes null. The Has* properties then report
                // false, while the filtered lists return null.
                ConsentsAll = response.Data.Elements?.Select(x => new ConsentsItemDecor(x)).ToList();
                // Called only after ConsentsAll is set, so the groups are already populated and
                // notified when the loaded state is reported.
                DataLoaded();
            }
            else
            {
                OnError("Не удалось получить данные", () => { Close(this); });
            }
        }

        public List<ConsentsItemDecor> ConsentsAll
        {
            get { return _consentsAll; }
            set
            {
                _consentsAll = value;
                RaiseAllProperty();
                // Marking runs after RaiseAllProperty, which has already subscribed the new items'
                // events.
                SetFirstItemInList();
            }
        }

        private void SetFirstItemInList()
        {
            // The predicate assigns IsFirst and returns true, so FirstOrDefault stops at the first
            // element. For example, for the list [A, B, C] only A.IsFirst is set. An empty or null
            // group is left untouched.
            ConsentsRequest?.FirstOrDefault(x => x.IsFirst = true);
            ConsentsActive?.FirstOrDefault(x => x.IsFirst = true);
            ConsentsArchive?.FirstOrDefault(x => x.IsFirst = true);
        }

        private void RaiseAllProperty()
        {
            RaisePropertyChanged(() => ConsentsAll);
            RaisePropertyChanged(() => ConsentsActive);
            RaisePropertyChanged(() => ConsentsRequest);
            RaisePropertyChanged(() => ConsentsArchive);
            RaisePropertyChanged(() => HasConsents);
            RaisePropertyChanged(() => HasConsentsActive);
            RaisePropertyChanged(() => HasConsentsRequest);
            RaisePropertyChanged(() => HasConsentsArchive);
            RaisePropertyChanged(() => EmptyConsentActiveText);

            // Subscription is tied to every replacement of ConsentsAll, so items from a fresh load
            // get handlers without a separate call.
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            if (ConsentsRequest != null && ConsentsRequest.Count > 0)
                foreach (var consent in ConsentsRequest) 
                {
                    consent.ConsentEvent += CheckConsentEvent;
                }

            // All three group lists are null exactly when ConsentsAll is null, so checking
            // ConsentsRequest also guards the archive and active lists.
            if (ConsentsRequest != null && ConsentsArchive.Count > 0)
                foreach (var consent in ConsentsArchive)
                {
                    consent.ConsentEvent += CheckConsentEvent;
                }

            if (ConsentsRequest != null && ConsentsActive.Count > 0)
                foreach (var consent in ConsentsActive)
                {
                    consent.ConsentEvent += CheckConsentEvent;
                }
        }

        public override void Deactivated()
        {
            base.Deactivated();
            // Detaches only from the items currently in ConsentsAll, mirroring SubscribeToEvents
            // group by group.
            UnsubscribeFromEvents();
        }

        private void UnsubscribeFromEvents()
        {
            if (ConsentsRequest != null && ConsentsRequest.Count > 0)
                foreach (var consent in ConsentsRequest)
                {
                    consent.ConsentEvent -= CheckConsentEvent;
                }

            if (ConsentsRequest != null && ConsentsArchive.Count > 0)
                foreach (var consent in ConsentsArchive)
                {
                    consent.ConsentEvent -= CheckConsentEvent;
                }

            if (ConsentsRequest != null && ConsentsActive.Count > 0)
                foreach (var consent in ConsentsActive)
                {
                    consent.ConsentEvent -= CheckConsentEvent;
                }
        }

        /// <summary>
        /// The sender is the item that raised the event. The event args carry the consent id and
        /// the chosen action.
        /// </summary>
        private void CheckConsentEvent(object sender, ConsentsEventArgs e)
        {
            switch (e.State)
            {
                case ConsentsState.Accept:
                    {
                        DoAcceptCommand(sender as ConsentsItemDecor, e.Id);
                        break;
                    }
                case ConsentsState.Reject:
                    {
                        // Rejecting needs only the id, while accepting also needs the item to
                        // build its scope.
                        DoRejectCommand(e.Id);
                        break;
                    }
                case ConsentsState.None:
                    {
                        // State None is how an item asks to open its details rather than change
                        // its consent.
                        DoOpenDetailedConsentsCommand(sender as ConsentsItemDecor);
                        break;
                    }
            }
        }

        /// <summary>
        /// When the server answers with this code, the user is shown an alert and sent to the offer
        /// page on the VALNOZO base URL instead of getting the banner. The consent list is not
        /// reloaded on this path.
        /// </summary>
        private async void DoAcceptCommand(ConsentsItemDecor item, long id)
        {
            // Scope comes from the item's MakeScope, sent together with the user and consent id.
            var responseServer = await _consentsContentProvider.AcceptConsent(Session.Instance.UserId, id, item.MakeScope());
            if (responseServer != null && responseServer.Data?.Code != null && responseServer.Data.Code == "VALNOZO-036718")
            {
                Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig
                {
                    Message = StringResources.ConsentOfferPopUp_AlertText,
                    OkText = StringResources.Continue,
                    OnAction = () => 
                    {
                        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(string.Format("{0}profile/offer", RequestUrls.BaseValnozo));
                    }
                });
            }
            else
            {
                // Any other answer, including a null response, goes through the usual service
                // check. Only a passing check shows the success banner.
                if (CheckServiceResponse(responseServer, () => { Close(this); }))
                {
                    // The state is set before visibility, so BannerText already matches when the
                    // banner appears.
                    BannerState = ConsentsState.Accept;
                    ConsentsBannerVisible = true;
                }
            }
        }

        private async void DoRejectCommand(long id)
        {
            var response = await _consentsContentProvider.DenyConsent(Session.Instance.UserId, id);
            if (CheckServiceResponse(response, () => { Close(this); }))
            {
                BannerState = ConsentsState.Reject;
                ConsentsBannerVisible = true;
            }
        }
        #endregion

        #region Данные

        public List<ConsentsItemDecor> ConsentsRequest
        {
            get
            {
                // Requests are selected by IsRequest alone, regardless of the archive flag.
                return ConsentsAll?.Where(x => x.IsRequest).ToList();
            }
        }

        public List<ConsentsItemDecor> ConsentsActive
        {
            get
            {
                // Active means neither archived nor a request. For example, IsArchive=false and
                // IsRequest=false lands here and nowhere else.
                return ConsentsAll?.Where(x => !x.IsArchive && !x.IsRequest).ToList();
            }
        }

        public List<ConsentsItemDecor> ConsentsArchive
        {
            get
            {
                // A fresh list is built on each read, but it holds the same item objects as
                // ConsentsAll.
                return ConsentsAll?.Where(x => x.IsArchive).ToList();
            }
        }

        private bool _consentsBannerVisible;

        public bool ConsentsBannerVisible
        {
            get { return _consentsBannerVisible; }
            set { _consentsBannerVisible = value;
                RaisePropertyChanged(() => ConsentsBannerVisible);
            }
        }

        private ConsentsState _bannerState;

        public ConsentsState BannerState
        {
            get { return _bannerState; }
            set
            {
                _bannerState = value;
                RaisePropertyChanged(() => BannerState);
                // BannerText is computed from BannerState, so it must be re-announced whenever the
                // state changes.
                RaisePropertyChanged(() => BannerText);
            }
        }

        public string BannerText
        {
            get
            {
                switch (BannerState)
                {
                    case ConsentsState.Accept:
                        return StringResources.ConsentsStateAccept;
                    case ConsentsState.Reject:
                        return StringResources.ConsentsStateReject;
                    case ConsentsState.Revoke:
                        return StringResources.ConsentsStateRevoke;
                }
                // Any state without its own case, such as None, falls back to the generic error
                // text.
                return StringResources.SomethingWentWrong;
            }
        }

        private MvxCommand _closeConsentCommand;

        public ICommand CloseConsentCommand
        {
            get
            {
                _closeConsentCommand = _closeConsentCommand ?? new MvxCommand(DoCloseConsentCommand);
                return _closeConsentCommand;
            }
        }

        private void DoCloseConsentCommand()
        {
            // The reload is async and yields at its first await, so the banner is hidden right
            // away while the new list is still loading.
            LoadConsentAsync();
            ConsentsBannerVisible = false;
        }
        #endregion
    }
}
