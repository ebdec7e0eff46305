/*
 * Shows one linked social channel, lets the user switch push notifications for that channel's
 * notification type, and lets them delete the link. Init stores the navigation values. ViewLoaded
 * maps the channel to a NotificationType, fetches the settings and works out the initial switch
 * state. The NotificationsEnabled setter hands the new value to HandleNotificationsEnabledChanged,
 * which commits it only after the provider accepts it. Deletion goes through the shared
 * SocialContainer and navigates back on success.
 */
using SolnoLor.Common.Helpers;
namespace SolnoLor.Common.ViewModels.Social
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Base;

    using ContentProviders.Face;

    using Helpers;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;

    using global::SolnoLor.Entities.Pushes;

    public class SocialDetailsViewModel : BusyCapableViewModel
    {
        private MvxCommand<bool> _changeNotificationCommand;
        private MvxAsyncCommand _deleteSocialCommand;

        private readonly SocialContainer _socialContainer;
        private string _channel;
        private NotificationType _notificationType;
        private string _title;
        private int _id;
        private readonly IPushContentProvider _pushContentProvider;
        private bool _notificationsEnabled;
        private GetNotificationSettingsResponse _notificationSettingsResponse;

        public SocialDetailsViewModel(SocialContainer socialContainer, IPushContentProvider pushContentProvider)
        {
            _socialContainer = socialContainer;
            _pushContentProvider = pushContentProvider;
        }

        /// <summary>
        /// ViewLoaded reads _channel to pick the notification type, so these values must be set
        /// before the view loads.
        /// </summary>
        public void Init(string channel, string title, int id)
        {
            _channel = channel;
            _title = title;
            _id = id;
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();
            _notificationType = SocialContainer.GetSocialNotificationTypeByChannel(_channel);
            var notificationsResult = await _pushContentProvider.GetNotificationSettings();
            // If the check fails, the switch state keeps its default of false, but DataLoaded
            // still runs below, so the switch becomes editable anyway.
            if (CheckServiceResponse(notificationsResult))
            {
                _notificationSettingsResponse = notificationsResult.Data;
                // True when any plan entry's SelectedTransports contains this channel's type;
                // entries whose SelectedTransports is null are skipped.
                _notificationsEnabled =
                    notificationsResult.Data.Plan.Any(
                        x => x.SelectedTransports != null && x.SelectedTransports.Contains(_notificationType));
            }

            DataLoaded();
            // Raised after DataLoaded so the binding picks up the final value.
            RaisePropertyChanged(() => NotificationsEnabled);
        }

        public override string PageTitle => _title;

        public string Title => _title;
        public string Channel => _channel;

        public bool NotificationsEnabled
        {
            get { return _notificationsEnabled; }
            set
            {
                // The field is not set here; it changes only after the server accepts the new
                // value.
                HandleNotificationsEnabledChanged(value);
            }
        }

        public ICommand DeleteSocialCommand
        {
            get
            {
                _deleteSocialCommand = _deleteSocialCommand ?? new MvxAsyncCommand(DoDeleteSocialCommand);
                return _deleteSocialCommand;
            }
        }

        private async Task DoDeleteSocialCommand()
        {
            // If the container reports failure, the page stays open.
            if (await _socialContainer.DeleteSocial(_id))
            {
                GoBackCommand.Execute(null);
            }
        }

        private async Task<bool> ChangeNotificationStatus(bool enabled)
        {
            try
            {
                // A response without HasError counts as success; an exception is traced and
                // reported as false, so the switch reverts.
                return !(await _pushContentProvider.SetAllNotificationSettingsByGroup(enabled, _notificationType.ToEnumString())).HasError;
            }
            catch (Exception e)
            {
                Mvx.Trace(e.Message);
                return false;
            }
        }

        private async void HandleNotificationsEnabledChanged(bool value)
        {
            // Skips values equal to the current one and any change made before settings are
            // loaded, so the initial binding does not trigger a server call.
            if (_notificationsEnabled != value && IsDataLoaded)
            {
                if (await ChangeNotificationStatus(value))
                {
                    _notificationsEnabled = value;
                }
                // Raised even on failure, so a bound switch snaps back to the stored value.
                RaisePropertyChanged(() => NotificationsEnabled);
            }
        }
    }
}
