/*
 * Loads, tracks and saves a personal user's push notification plan and delivery time window. On
 * activation, if no lines exist yet, it fetches the period and the settings in parallel, builds
 * the lines and keeps a deep copy as the baseline. Value changes on any line item raise CanSave.
 * Change detection and saving compare each current line with the baseline line of the same Code
 * across its three items. Saving sends only the changed entities, plus the period when flagged,
 * and then makes the current state the new baseline; undo restores the baseline copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Entities.Pushes;
using SolnoLor.Entities.Base;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.ViewModels.Entities.NotificationSettings;
using System.Threading.Tasks;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.Helpers;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels
{
    /// <summary>
    /// Physical person push options
    /// </summary>
    /// <see cref="PushOptionsViewModel"/>
    public class PushOptionsViewModel_Personal : PushOptionsViewModel
    {
        #region fileds

        /// <summary>
        /// initial notification plans
        /// </summary>
        private List<NotificationSettingsLine> _initialNotificationSettingsLines = null;

        /// <summary>
        /// current notification plans
        /// </summary>
        private List<NotificationSettingsLine> _notificationSettingsLines;

        #endregion fileds


        /// <summary>
        /// constrtuctor
        /// </summary>
        /// <param name="pushContentProvider"></param>
        public PushOptionsViewModel_Personal(IPushContentProvider pushContentProvider)
            : base(pushContentProvider)
        {
        }

        #region public properties

        /// <summary>
        /// Notification settings
        /// </summary>
        public List<NotificationSettingsLine> NotificationSettingsLines
        {
            get { return _notificationSettingsLines; }
            set
            {
                _notificationSettingsLines = value;
                // Notifies bindings so the view rebuilds its list whenever the whole collection is
                // replaced, as on load and undo.
                RaisePropertyChanged(() => NotificationSettingsLines);
            }
        }

        #endregion

        /// <summary>
        /// Returns true at the first item whose Value differs from the baseline line with the same
        /// Code. For example, if only item 1 of line "A" went from true to false, it returns true.
        /// Lines without a baseline match, or either list being null, count as unchanged.
        /// </summary>
        protected override bool SettingsChange()
        {
            if (NotificationSettingsLines != null && _initialNotificationSettingsLines != null)
            {
                foreach (var line in NotificationSettingsLines)
                {
                    var initialLine = _initialNotificationSettingsLines.FirstOrDefault(x => x.Code == line.Code);
                    if (initialLine != null)
                    {
                        for( int i = 0; i < 3; i++)
                        {
                            if (initialLine[i].Value != line[i].Value)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        protected override void DoUndoCommand()
        {
            // A deep copy keeps later edits from touching the baseline. The new objects carry no
            // handlers, so they are attached again; a null baseline leaves the lines null and
            // skips that step.
            NotificationSettingsLines = SerializeHelper.DeepCopy(_initialNotificationSettingsLines);
            if (NotificationSettingsLines != null)
                AttachCanSaveHandlers();
            base.DoUndoCommand();
        }

        public override async void Activated()
        {
            base.Activated();

            DetectPushNotification();

            // Data is fetched only while no lines exist, so a later activation keeps the current
            // lines and their unsaved edits.
            if (NotificationSettingsLines == null)
            {
                // Both requests start before any await, so they run concurrently and the indicator
                // covers a single combined wait.
                Task<BaseServiceResponse<GetNotificationPeriodResponse>> getTimePeriodTask = _pushContentProvider.GetNotificationPeriod();
                Task<BaseServiceResponse<GetNotificationSettingsResponse>> getSettingsTask = _pushContentProvider.GetNotificationSettings();
                
                ShowIndicator(null);
                await Task.WhenAll(getTimePeriodTask, getSettingsTask);
                HideIndicator();

                // Both tasks are already complete here, so these awaits only read their results.
                var periodResult = await getTimePeriodTask;

                var result = await getSettingsTask;

                // Both responses are checked together, with Activated passed along. Period and
                // settings are applied only when the check returns true.
                if (CheckManyServiceResponse(true, null, Activated, CommonStrings.ServiceNotAvailable_NotificationEdit, periodResult, result))
                {
                    SetTimePeriod(periodResult.Data);
                    SetSettings(result.Data);
                    DataLoaded();
                }
            }
        }

        /// <summary>
        /// view notification data
        /// </summary>
        /// <param name="data">notification setting</param>
        private void SetSettings(GetNotificationSettingsResponse data)
        {
            // A transport missing from PossibleTransports still gets a decor, built with a null
            // contact.
            MobileDetails = new ContactDetailDecor(data.PossibleTransports.ContainsKey(NotificationType.MOBILE) ? data.PossibleTransports[NotificationType.MOBILE] : null, NotificationType.MOBILE);
            EmailDetails = new ContactDetailDecor(data.PossibleTransports.ContainsKey(NotificationType.EMAIL) ? data.PossibleTransports[NotificationType.EMAIL] : null, NotificationType.EMAIL);
            // Sorting descending on a bool puts status-code lines first; LINQ ordering is stable,
            // so the plan order holds within each group.
            var values = data.Plan.Select(plan => new NotificationSettingsLine(plan, plan.NotificationEventType.AllowedTransports)).OrderByDescending(x => x.IsStatusCodeLine).ToList();
            NotificationSettingsLines = values;
            // The baseline is copied after the lines are built, so SettingsChange starts out
            // false.
            _initialNotificationSettingsLines = SerializeHelper.DeepCopy(NotificationSettingsLines);
            AttachCanSaveHandlers();
        }

        /// <summary>
        /// CanSave is recomputed on every Value change of any of the three items. Lines that undo
        /// puts back get the same handlers in DoUndoCommand.
        /// </summary>
        private void AttachCanSaveHandlers()
        {
            foreach (var item in NotificationSettingsLines)
            {
                item.FirstItem.PropertyChanged += (o, e) =>
                {
                    // Only Value changes affect CanSave; other property notifications are ignored.
                    if (e.PropertyName == "Value")
                        RaisePropertyChanged(() => CanSave);
                };
                item.SecondItem.PropertyChanged += (o, e) =>
                {
                    if (e.PropertyName == "Value")
                        RaisePropertyChanged(() => CanSave);
                };
                item.ThirdItem.PropertyChanged += (o, e) =>
                {
                    if (e.PropertyName == "Value")
                        RaisePropertyChanged(() => CanSave);
                };
            }
        }

        /// <summary>
        /// Push settings save implementation
        /// </summary>
        public override async Task<bool> SaveImpl()
        {
            // With nothing loaded there is nothing to compare, so the save counts as successful.
            if (NotificationSettingsLines == null || _initialNotificationSettingsLines == null)
                return true;

            var plan = new List<NotificationPlan>();

            // Collects only the changed item entities. If a line differs only in its third item,
            // exactly that one entity is sent.
            foreach (var line in NotificationSettingsLines)
            {
                var initialLine = _initialNotificationSettingsLines.FirstOrDefault(x => x.Code == line.Code);
                if (initialLine != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (initialLine[i].Value != line[i].Value)
                            plan.Add(line[i].Entity);
                    }
                }
            }

            // The capacity is two because at most a settings task and a period task are added.
            var needExecuteTasks = new List<Task>(2);

            Task<BaseServiceResponse<BaseResponse>> settingsTask = null;
            if (plan.Any())
            {
                settingsTask = _pushContentProvider.SetNotificationSettings(plan);
                needExecuteTasks.Add(settingsTask);
            }

            Task<BaseServiceResponse> periodTask = null;
            if (_periodNeedUpdate)
            {
                periodTask = _pushContentProvider.SetNotificationPeriod(PushFrom.Hours, PushTo.Hours, SelectedTimezone.Key);
                needExecuteTasks.Add(periodTask);
            }
            
            ShowIndicator(null);
            // With an empty list WhenAll completes at once, so a save with no changes just toggles
            // the indicator.
            await Task.WhenAll(needExecuteTasks);
            HideIndicator();

            // The settings result is checked before the period result. A failure returns false
            // before the baseline is reset, so the edits stay pending and SettingsChange keeps
            // reporting them.
            if (settingsTask != null)
            {
                var settingsResult = await settingsTask;
                
                if (!CheckServiceResponse(settingsResult, DoSaveCommand, CommonStrings.ServiceNotAvailable_NotificationEdit))
                    return false;
            }

            if (periodTask != null)
            {
                var periodResult = await periodTask;
                
                if (!CheckServiceResponse(periodResult, DoSaveCommand, CommonStrings.ServiceNotAvailable_NotificationEdit))
                    return false;
            }

            // The baseline is updated only after every sent request has passed its check.
            _initialNotificationSettingsLines = SerializeHelper.DeepCopy(NotificationSettingsLines);

            // The saved period is applied as if it had just been loaded, so it becomes the new
            // reference for period changes.
            SetTimePeriod(new GetNotificationPeriodResponse { From = PushFrom.Hours, To = PushTo.Hours, Offset = SelectedTimezone.Key });

            _periodNeedUpdate = false;

            // Lets the view re-read CanSave now that the baseline matches the current state.
            RaisePropertyChanged(() => CanSave);

            return true;
        }
    }
}
