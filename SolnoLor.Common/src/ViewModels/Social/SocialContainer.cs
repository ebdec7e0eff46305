/*
 * Tracks the current user's links to social channels and drives a countdown for each pending link
 * code. Update loads the profile config and then the link list, because filtering the list reads
 * that config. AddSocial asks the server for a code and starts a TimerState for that channel. Each
 * tick passes through RaiseChannelTickEvent, which sets the item back to None at zero and forwards
 * the tick to ChannelTickEvent subscribers. ShouldUpdate gates reloading, and DeleteSocial and
 * Clear set it so that the next Update fetches again.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SolnoLor.Common.ViewModels.Social
{
    public class SocialContainer : MvvmCross.Core.ViewModels.MvxNotifyPropertyChanged
    {
        public event EventHandler<ChannelTickEventArgs> ChannelTickEvent;

        public bool ShouldUpdate { get; set; } = true;

        /// <summary>
        /// Channel keys mapped to push notification types. Channels not listed here resolve to
        /// NotificationType.Undefined.
        /// </summary>
        private static Dictionary<string, NotificationType> _transportCodeBySocCode = new Dictionary<string, NotificationType>
        {
            {"vk", NotificationType.VK},
            {"ok", NotificationType.OK},
            {"vb", NotificationType.Viber}
        };

        private readonly ISocialLinkContentProvider _socialLinkContentProvider;
        private readonly IProfileContentProvider _profileContentProvider;
        private readonly IPushContentProvider _pushContentProvider;

        private List<SocialItemDecor> _socialItems;
        private bool _dataLoaded;
        private bool _isLoading;
        private ProfileConfig _profileConfig;

        /// <summary>
        /// Holds at most one timer per channel, because AddOrUpdateTimerIntoChannel discards the
        /// old one first. An expired timer stays here with Seconds at 0 until it is replaced,
        /// discarded or cleared, and CheckCanAddSocial relies on that.
        /// </summary>
        private Dictionary<string, TimerState> _channelTimers = new Dictionary<string, TimerState>();
        
        public SocialContainer()
        {
            _socialLinkContentProvider = Mvx.Resolve<ISocialLinkContentProvider>();
            _profileContentProvider = Mvx.Resolve<IProfileContentProvider>();
            _pushContentProvider = Mvx.Resolve<IPushContentProvider>();
        }

        /// <summary>
        /// Does nothing unless ShouldUpdate is true. ShouldUpdate is set to false even when a load
        /// fails; in that case DataLoaded stays false and later calls skip loading until something
        /// sets ShouldUpdate again.
        /// </summary>
        public async Task Update()
        {
            if (ShouldUpdate)
            {
                IsLoading = true;
                DataLoaded = false;

                await UploadProfileConfig();
                await UploadSocialItems();

                IsLoading = false;
                ShouldUpdate = false;
            }
        }

        /// <summary>
        /// Expects SocialItems to have been loaded by Update. Returns the new code on success, or
        /// an empty string when adding is not allowed or the response has no code.
        /// </summary>
        public async Task<string> AddSocial(string channel)
        {
            if (CheckCanAddSocial(channel))
            {

                var response = await _socialLinkContentProvider.AddSocial(Session.Instance.UserId, channel);
                if (response != null && !response.HasError && response.Data.Code.HasValue())
                {
                    // Restarts the channel's countdown from the lifetime the server returned,
                    // before the item is marked Pending with the new code.
                    AddOrUpdateTimerIntoChannel(channel, response.Data.Lifetime);

                    ChangeStatusByChannel(channel, SocialStatus.Pending, response.Data.Code);

                    return response.Data.Code;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Only a Pending item can be discarded. On success its status returns to None, and
        /// SocialItems subscribers are notified through ChangeStatusByChannel.
        /// </summary>
        public async Task<bool> DiscardLinkingByChannel(string channel)
        {
            var socialItem = _socialItems?.FirstOrDefault(x => x.Channel == channel);
            if (socialItem != null && socialItem.Status == SocialStatus.Pending)
            {
                var response = await _socialLinkContentProvider.DeleteSocialCode(Session.Instance.UserId, channel);
                if (response != null && !response.HasError)
                {
                    ChangeStatusByChannel(channel, SocialStatus.None, string.Empty);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Waits two seconds before reloading. The reload only fetches fresh data if ShouldUpdate
        /// is true at that moment; otherwise the cached list is checked.
        /// </summary>
        public async Task<bool> CheckSocialHasBeenApproved(string channel)
        {
            await Task.Delay(2000);
            await this.Update();

            var item = _socialItems.FirstOrDefault(x => x.Channel == channel);

            if (item?.Status == SocialStatus.Active)
            {
                // An unmapped channel gives NotificationType.Undefined, which is still sent to the push
                // settings call.
                var transportCode = GetSocialNotificationTypeByChannel(channel);

                // When the link is active, every notification setting in the channel's transport
                // group is turned on.
                await _pushContentProvider.SetAllNotificationSettingsByGroup(true, transportCode.ToEnumString());
            }

            return item != null && item.Status == SocialStatus.Active;
        }

        /// <summary>
        /// The list is not changed here. A successful delete only marks the data stale, so the next
        /// Update reloads it.
        /// </summary>
        public async Task<bool> DeleteSocial(int socialId)
        {
            var response = await _socialLinkContentProvider.DeleteSocial(Session.Instance.UserId, socialId);
            if (response != null && !response.HasError)
            {
                ShouldUpdate = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The item is changed in place, so the list reference is unchanged and SocialItems change
        /// notification is raised explicitly. The code is replaced only when one is given; for
        /// example, the tick-zero call passes none and keeps the existing code.
        /// </summary>
        public void ChangeStatusByChannel(string channel, SocialStatus status, string code = null)
        {
            var socialItem = _socialItems?.FirstOrDefault(x => x.Channel == channel);
            if (socialItem != null)
            {
                socialItem.Status = status;

                if (code.HasValue())
                {
                    socialItem.Code = code;
                }

                RaisePropertyChanged(() => SocialItems);
            }
        }

        /// <summary>
        /// Returns an empty string when the config, its URLs or its Binds are null. If Binds exists
        /// but lacks the channel, a dictionary TryGetValue sets the out value to null, so null is
        /// returned.
        /// </summary>
        public string GetSocialUrlByChannel(string channel)
        {
            var socialUrl = string.Empty;
            _profileConfig?.SocialUrls?.Binds?.TryGetValue(channel, out socialUrl);

            return socialUrl;
        }

        /// <summary>
        /// Stops every running timer and drops the config. SocialItems is left as it is until the
        /// next Update replaces it.
        /// </summary>
        public void Clear()
        {
            ShouldUpdate = true;

            _profileConfig = null;

            foreach (var timer in _channelTimers)
            {
                timer.Value?.StopTimer();
            }

            _channelTimers.Clear();
        }

        public bool DataLoaded
        {
            get { return _dataLoaded; }
            set
            {
                _dataLoaded = value;
                RaisePropertyChanged(() => DataLoaded);
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public List<SocialItemDecor> SocialItems
        {
            get { return _socialItems; }
            set
            {
                _socialItems = value;
                RaisePropertyChanged(() => SocialItems);
            }
        }

        public static NotificationType GetSocialNotificationTypeByChannel(string channel)
        {
            if (_transportCodeBySocCode.ContainsKey(channel))
            {
                return _transportCodeBySocCode[channel];
            }

            return NotificationType.Undefined;
        }

        /// <summary>
        /// Zero means the countdown has ended. The status is reset before the event is raised, so
        /// subscribers already see None when they get the zero tick.
        /// </summary>
        private void RaiseChannelTickEvent(string channel, int second)
        {
            if (second == 0)
            {
                ChangeStatusByChannel(channel, SocialStatus.None);
            }

            ChannelTickEvent?.Invoke(this, new ChannelTickEventArgs(channel, second));
        }

        /// <summary>
        /// Works on the unfiltered server list, so a timer can exist for a channel that the config
        /// hides. An item with a code starts or restarts its countdown. An Active item without a
        /// code loses its timer. Any other item's timer is left untouched.
        /// </summary>
        private void InitChannelTicks(List<SocialItem> socialItems)
        {
            if (socialItems != null)
            {
                foreach (var socialItem in socialItems)
                {
                    if (socialItem.Channel != null)
                    {
                        if (socialItem.Code.HasValue())
                        {
                            AddOrUpdateTimerIntoChannel(socialItem.Channel, socialItem.Lifetime);
                        }
                        else
                        {
                            if (socialItem.Status == SocialStatus.Active)
                            {
                                DiscardTimerForChannel(socialItem.Channel);
                            }
                        }
                    }
                }
            }
        }

        private async Task UploadProfileConfig()
        {
            var response = await _profileContentProvider.GetConfig();
            if (response != null && !response.HasError && response.Data != null)
            {
                _profileConfig = response.Data;
            }
        }

        private async Task UploadSocialItems()
        {
            var response = await _socialLinkContentProvider.GetSocialList(Session.Instance.UserId);
            if (response != null && !response.HasError && response.Data != null)
            {
                var decoratedSocialList = new SocialListDecor(response.Data);

                // The filtered list is assigned before the timers are set up. Assigning it also
                // replaces the items, so statuses changed locally are lost.
                SocialItems = FilterSocialItemViaConfig(decoratedSocialList.Items);

                InitChannelTicks(response.Data.Elements);

                RaisePropertyChanged(() => SocialItems);

                DataLoaded = true;
            }
        }

        /// <summary>
        /// Keeps only channels that appear both in the comma-separated Social string and as a Binds
        /// key, in Binds order. For example, Social "vk,ok" with Binds vk, ok, vb and server items
        /// vk and vb gives [vk]. Entries are not trimmed, so "vk, ok" would not match ok. With no
        /// usable config the result is empty.
        /// </summary>
        private List<SocialItemDecor> FilterSocialItemViaConfig(List<SocialItemDecor> input)
        {
            var output = new List<SocialItemDecor>();
            if (_profileConfig != null && 
                _profileConfig.SocialUrls != null && 
                _profileConfig.SocialUrls.Binds != null && 
                _profileConfig.Social.HasValue())
            {
                var enabledSocial = _profileConfig.Social.Split(',');
                foreach(var pair in _profileConfig.SocialUrls.Binds)
                {                    
                    if (enabledSocial.Any(x => x == pair.Key))
                    {
                        // Skips a configured channel the server did not return.
                        var matchedItem = input.FirstOrDefault(x => x.Channel == pair.Key);
                        if (matchedItem != null)
                        {
                            output.Add(matchedItem);
                        }
                    }
                }
            }

            if (output.Count > 0)
            {
                // Flags the final visible item, for example so a view can style it differently.
                output.Last().IsLast = true;
            }

            return output;
        }

        /// <summary>
        /// Replaces any existing timer, so a repeated request restarts the countdown instead of
        /// running two timers in parallel.
        /// </summary>
        private void AddOrUpdateTimerIntoChannel(string channel, int seconds)
        {
            DiscardTimerForChannel(channel);

            var channelTimer = new TimerState(channel, seconds, RaiseChannelTickEvent);

            channelTimer.StartTimer();

            _channelTimers.Add(channel, channelTimer);
        }

        private void DiscardTimerForChannel(string channel)
        {
            if (_channelTimers.ContainsKey(channel))
            {
                _channelTimers[channel].StopTimer();
                _channelTimers.Remove(channel);
            }
        }

        /// <summary>
        /// None and Deleted may always be linked again. Pending may be linked again only after its
        /// timer has reached 0. Active or a missing item returns false.
        /// </summary>
        private bool CheckCanAddSocial(string channel)
        {
            var socialItem = _socialItems.FirstOrDefault(x => x.Channel == channel);

            if (socialItem != null)
            {
                if (socialItem.Status == SocialStatus.None || socialItem.Status == SocialStatus.Deleted)
                {
                    return true;
                }

                if (socialItem.Status == SocialStatus.Pending)
                {
                    var timer = _channelTimers[channel];
                    if (timer != null && timer.Seconds == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Counts down once per timer tick for one channel and reports each remaining value to the
    /// callback it was given.
    /// </summary>
    public class TimerState
    {
        private string _channel;
        private int _seconds;
        private Extensions.Timer _timer;
        private Action<string, int> _tickAction;

        public TimerState(string channel, int seconds, Action<string, int> tickAction)
        {
            _channel = channel;
            // One is added because each tick decrements before reporting. A lifetime of 60 becomes
            // 61, so the first report is 60 and the last is 0.
            _seconds = seconds + 1;
            _tickAction = tickAction;
        }

        public int Seconds
        {
            get { return _seconds; }
        }

        public void StartTimer()
        {
            // A lifetime below zero leaves _seconds at or below 0, so no timer starts and Seconds
            // reads as already expired.
            if (_seconds > 0)
            {
                _timer = new Extensions.Timer(TimerTick, null, 0, 1000, false);
            }
        }

        public void StopTimer()
        {
            _timer?.Cancel();
        }

        private void TimerTick(object arg)
        {
            _seconds -= 1;

            // Stopping happens before the callback, so the callback still receives the final 0
            // exactly once.
            if (_seconds == 0)
                StopTimer();

            _tickAction?.Invoke(_channel, _seconds);
        }
    }

    /// <summary>
    /// Immutable data for one tick: the channel and the seconds remaining after that tick.
    /// </summary>
    public class ChannelTickEventArgs
    {
        private readonly string _channel;
        private readonly int _tick;

        public ChannelTickEventArgs(string channel, int tick)
        {
            _channel = channel;
            _tick = tick;
        }

        public string Channel
        {
            get { return _channel; }
        }

        public int Tick
        {
            get { return _tick; }
        }
    }
}
