/*
 * View model for the profile's bank-card list. On view load it checks that the host is reachable,
 * fetches payment instruments from the profile content provider, keeps those whose pay method code
 * is BANK_CARD in any letter case, and wraps each one in a decorator in Cards. Deleting a card
 * asks the user to confirm, asks the provider to delete it by Id, removes it from the list only
 * when that call succeeds, and reports the result through RemoveConfirmed. Adding a card only
 * appends an empty decorator to the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class CreditCardsViewModel : BaseProfileDataViewModel
    {
        public CreditCardsViewModel(IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
            : base(profileContentProvider, commonObjectsService) { }
        
        protected override void DoSaveCommand() { }

        public override string PageTitle => StringResources.Profile_BankCards;

        private ObservableCollection<PayInstrumentDecor> _cards;
        public ObservableCollection<PayInstrumentDecor> Cards
        {
            get { return _cards; }
            // The setter raises a change notification so that bindings pick up a whole new
            // collection, such as the one ViewLoaded assigns.
            set { _cards = value; RaisePropertyChanged(() => Cards); }
        }

        private MvxCommand _addCardCommand;
        public ICommand AddCardCommand
        { get
            {
                // The command is created on first access and the same instance is returned after
                // that.
                _addCardCommand = _addCardCommand ?? new MvxCommand(DoAddCardCommand);
                return _addCardCommand;
            }
        }

        private void DoAddCardCommand()
        {
            // Cards stays null until a load yields a list, so it is created here for an add to
            // work.
            if (Cards == null)
                Cards = new ObservableCollection<PayInstrumentDecor>();
            Cards.Add(new PayInstrumentDecor());
        }

        private MvxCommand<PayInstrumentDecor> _deleteCommand;
        public ICommand DeleteCommand
        {
            get
            {
                _deleteCommand = _deleteCommand ?? new MvxCommand<PayInstrumentDecor>(DoDeleteCommand);
                return _deleteCommand;
            }
        }

        public void DoDeleteCommand(PayInstrumentDecor card)
        {
            // The callback repeats this deletion for the same card; the confirmation dialog is
            // shown only when the check returns true.
            if (CheckHostReachability(() => DoDeleteCommand(card)))
            {
                var confirm = Mvx.Resolve<IUserDialogs>();
                confirm.Confirm(new ConfirmConfig
                {
                    CancelText = StringResources.No,
                    OkText = StringResources.Yes,
                    Message = string.Format(StringResources.DeleteCardMessage, card.CardNumber),
                    OnAction = async confirmed =>
                    {
                        // Each path raises RemoveConfirmed once; true is passed only after the
                        // server deletion succeeds and the card is removed from the list.
                        if (confirmed)
                        {
                            var response = await Mvx.Resolve<IProfileContentProvider>().DeleteInstrument(card.Id);
                            if (response.HasError)
                            {
                                OnError(StringResources.ApiError);
                                RemoveConfirmed?.Invoke(this, false);
                            }
                            else
                            {
                                Cards.Remove(card);
                                RaisePropertyChanged(() => Cards);
                                RemoveConfirmed?.Invoke(this, true);
                            }
                        }
                        else
                        {
                            RemoveConfirmed?.Invoke(this, false);
                        }                        
                    }
                });
            }

        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();
            // Same pattern as deletion: the callback repeats the whole load, and nothing is
            // fetched unless the check returns true.
            if (CheckHostReachability(() => ViewLoaded()))
            {
                ShowIndicator();
                var response = await Mvx.Resolve<IProfileContentProvider>().GetPaymentInstruments();

                HideIndicator();
                // Filtering happens only when the response check passes; otherwise the block below
                // uses whatever list Data holds, or leaves Cards unchanged when Data or its list
                // is null.
                if (CheckServiceResponse(response, true, CommonStrings.ServiceNotAvailable_BankCards))
                {
                    // Example: instruments with codes "bank_card" and "WALLET" leave only the
                    // first, because the comparison ignores case.
                    response.Data.PayInstruments = response.Data.PayInstruments.Where(arg => arg.PayMethod.Code.Equals("BANK_CARD",
                        StringComparison.OrdinalIgnoreCase)).ToList();
                }
                if (response.Data?.PayInstruments != null)
                {
                    var cards = response.Data.PayInstruments.Select(x => new PayInstrumentDecor(x));
                    Cards = new ObservableCollection<PayInstrumentDecor>(cards);
                }
                // Called once the reachability check passes, whether or not the response check
                // succeeded.
                DataLoaded();
            }
        }

        /// <summary>
        /// Handlers receive this view model and the deletion outcome.
        /// </summary>
        public EventHandler<bool> RemoveConfirmed;
    }
}
