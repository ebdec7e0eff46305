/*
 * Holds a list of consent items that Init deserializes from a JSON string, and opens a details
 * screen for an item either through a bound command or when that item raises its consent event
 * with state None. Handlers for item events are attached when the view appears and detached when
 * it disappears. Opening details serializes the item back to JSON and passes it, with its request
 * flag and id, as navigation parameters.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Common.ViewModels.Consents
{
    public class ConsentsArchiveViewModel : BusyCapableViewModel
    {
        public override string PageTitle
        {
            get { return "Архив согласий"; }
        }
        /// <summary>
        /// A null or empty parameter leaves ConsentsArchive unset, and the subscribe and
        /// unsubscribe loops skip a null list.
        /// </summary>
        public void Init(string consentsArchive)
        {
            if (!string.IsNullOrEmpty(consentsArchive))
            {
                ConsentsArchive = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<List<ConsentsItemDecor>>(consentsArchive); 
            }
        }

        private MvxCommand<ConsentsItemDecor> _openConsentsDetailsCommand;
        private List<ConsentsItemDecor> _consentsArchive;
        public List<ConsentsItemDecor> ConsentsArchive
        {
            get { return _consentsArchive; }
            set
            {
                _consentsArchive = value;
                RaisePropertyChanged(() => ConsentsArchive);
            }
        }
        public ICommand OpenConsentsDetailsCommand
        {
            get
            {
                // The command is created on first access and reused, so every binding gets the
                // same instance.
                _openConsentsDetailsCommand = _openConsentsDetailsCommand ?? new MvxCommand<ConsentsItemDecor>(DoOpenDetailedConsentsCommand);
                return _openConsentsDetailsCommand;
            }
        }

        private void DoOpenDetailedConsentsCommand(ConsentsItemDecor item)
        {
            // The item is null when the event sender is not a ConsentsItemDecor or the command
            // runs without an argument, and then no navigation happens.
            if (item != null)
            {
                var param = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(item);
                ShowViewModel<ConsentsDetailsViewModel>(new { isRequest = item.IsRequest, id = item.Id, consentsItemString = param});
            }
        }

        private void SubscribeToEvents()
        {
            if (ConsentsArchive != null && ConsentsArchive.Count > 0)
            {
                foreach (var item in ConsentsArchive)
                {
                    // Each appearance adds one handler per item, and UnsubscribeFromEvents removes
                    // it when the view disappears.
                    item.ConsentEvent += CheckConsentEvent;
                }
            }
        }
        private void CheckConsentEvent(object sender, ConsentsEventArgs e)
        {
            // Only the None state leads to navigation, and any other state is ignored.
            switch (e.State)
            {
                case ConsentsState.None:
                    DoOpenDetailedConsentsCommand(sender as ConsentsItemDecor);
                    break;
            }
        }
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            SubscribeToEvents(); 
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            UnsubscribeFromEvents();
        }

        private void UnsubscribeFromEvents()
        {
            if (ConsentsArchive != null && ConsentsArchive.Count > 0)
            {
                foreach (var item in ConsentsArchive)
                {
                    item.ConsentEvent -= CheckConsentEvent;
                }
            }
        }
    }
}
