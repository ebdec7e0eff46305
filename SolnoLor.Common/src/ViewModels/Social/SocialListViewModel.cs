/*
 * Lists the user's social channels from a shared SocialContainer and routes a tap to the screen
 * that matches the item's status. While the view is loaded, it listens to the container's
 * PropertyChanged and relays three things: item changes to its own bindings, the data-loaded
 * signal to DataLoaded, and the loading flag to the busy indicator. ViewDestroy unsubscribes and
 * sets the container's ShouldUpdate. Every tap sets _fromDetails, which makes the next Activated
 * await a container Update, so changes made on the detail or validation screens show on return.
 */
namespace SolnoLor.Common.ViewModels.Social
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Base;
    using global::SolnoLor.Entities.Profile;

    using MvvmCross.Core.ViewModels;

    using ViewModels.Entities.DecoratedEntities;
    using ViewModels.Support;

    public class SocialListViewModel : BusyCapableViewModel
    {
        private MvxAsyncCommand<SocialItemDecor> _goSocialDetailsCommand;
        private MvxCommand _howAddSocialCommand;

        private readonly SocialContainer _socialContainer;

        public SocialListViewModel(SocialContainer socialContainer)
        {
            _socialContainer = socialContainer;
        }

        /// <summary>
        /// Maps container property names onto this view model. Names other than the three listed
        /// are ignored.
        /// </summary>
        private void SocialContainerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(_socialContainer.SocialItems):
                    RaisePropertyChanged(() => SocialItems);
                    // HasActiveItems is computed from SocialItems, so it must be raised together
                    // with it.
                    RaisePropertyChanged(() => HasActiveItems);
                    break;
                case nameof(_socialContainer.DataLoaded):
                    DataLoaded();
                    break;
                case nameof(_socialContainer.IsLoading):
                    if (_socialContainer.IsLoading)
                    {
                        ShowIndicator();
                    }
                    else
                    {
                        HideIndicator();
                    }
                    break;
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Subscribing before Update lets change notifications raised by the update reach the
            // handler above.
            _socialContainer.PropertyChanged += SocialContainerOnPropertyChanged;
            _socialContainer?.Update();
        }

        private bool _fromDetails;

        public override async void Activated()
        {
            base.Activated();
            // The container reloads only when returning from a screen this list opened. DataLoaded
            // runs on every activation.
            if (_fromDetails)
            {
                await _socialContainer.Update();
                RaisePropertyChanged(() => SocialItems);
                _fromDetails = false;
            }
            DataLoaded();
        }

        public override void ViewDestroy()
        {
            _socialContainer.PropertyChanged -= SocialContainerOnPropertyChanged;
            _socialContainer.ShouldUpdate = true;
            base.ViewDestroy();
        }

        public List<SocialItemDecor> SocialItems => _socialContainer.SocialItems;
        
        /// <summary>
        /// When SocialItems is null, ?.Any yields null and == true turns that into false.
        /// </summary>
        public bool HasActiveItems => SocialItems?.Any(x => x.Status == SocialStatus.Active) == true;

        public ICommand GoSocialDetailsCommand
        {
            get
            {
                _goSocialDetailsCommand = _goSocialDetailsCommand ?? new MvxAsyncCommand<SocialItemDecor>(DoGoSocialDetailsCommand);
                return _goSocialDetailsCommand;
            }
        }

        public ICommand HowAddSocialCommand
        {
            get
            {
                _howAddSocialCommand = _howAddSocialCommand ?? new MvxCommand(DoHowAddSocialCommand);
                return _howAddSocialCommand;
            }
        }

        public override string PageTitle => StringResources.Profile_Social;

        private async Task DoGoSocialDetailsCommand(SocialItemDecor socialItemDecor)
        {
            // Set before the status switch, so even a failed re-add or an unhandled status reloads
            // the list on the next activation.
            _fromDetails = true;
            // Active opens the details screen with the id. New opens validation with the existing
            // code. Deleted first asks the container for a fresh code and opens validation with
            // it, or shows an alert when the code is null or empty.
            switch (socialItemDecor.Status)
            {
                case SocialStatus.Active:
                    ShowViewModel<SocialDetailsViewModel>(new { channel = socialItemDecor.Channel, title =  socialItemDecor.Title, id = socialItemDecor.Id });
                    break;
                case SocialStatus.New:
                    ShowViewModel<SocialValidateCodeViewModel>(new { channel = socialItemDecor.Channel, title = socialItemDecor.Title, code = socialItemDecor.Code });
                    break;
                case SocialStatus.Deleted:
                    var newCode = await _socialContainer.AddSocial(socialItemDecor.Channel);
                    if (!string.IsNullOrEmpty(newCode))
                    {
                        ShowViewModel<SocialValidateCodeViewModel>(new { channel = socialItemDecor.Channel, title = socialItemDecor.Title, code = newCode });
                    }
                    else
                    {
                        ShowAlert(StringResources.ServiceUnavailableTryLater, StringResources.OK, null, StringResources.SomethingWentWrong);
                    }
                    break;
            }
        }

        private void DoHowAddSocialCommand()
        {
            // Opens the support article whose code is HardFaqLinks.HowAddSocialNetworks.
            ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.HowAddSocialNetworks });
        }
    }
}
