/*
 * Base view model for a support message screen. Init stores the message id and navigation context,
 * then derived classes call LoadMessageCached or LoadMessage to fetch the message from the feed
 * provider as a Support feed item and wrap the result in OriginalMessageWrapper. Setting that
 * wrapper raises change notifications for MessageAction and PageTitle. Those two, like Channel,
 * SendDisableOutPso and HasIncId, are recomputed from the wrapper on every read rather than
 * stored. Both loads build their request key from MessageId, so Init must run first. The support
 * provider passed to the constructor is kept for derived classes, while the feed provider is
 * resolved from the container.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.PhoneCall;
using Newtonsoft.Json;
using Plugin.Clipboard;
using RestSharp.Portable;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Utilities;

namespace  SolnoLor.Common.ViewModels.Support
{
    public abstract class BaseMessageDeailsViewModel: BusyCapableViewModel
    {
        private UserMessageWrapper _message;
        private ObservableCollection<ISupportMessage> _messages;
        private UserMessageWrapper _originalMessageWrapper;
        readonly IFeedContentProvider _feedContentProvider;
        private int _feedId;
        private string _userInfo;
        private bool _sendDisableOutPso;

        protected readonly ISupportContentProvider _supportContentProvider;

        protected int MessageId;
        protected string _fromViewModel;
        protected bool LoadingErrorOccured;

        public string SubjParam;

        /// <summary>
        /// The setter also notifies MessageAction and PageTitle because both are computed from this
        /// wrapper; without those calls, bound views would keep the old action and title.
        /// </summary>
        public UserMessageWrapper OriginalMessageWrapper
        {
            get
            { 
                return _originalMessageWrapper;
            }
            set
            {
                _originalMessageWrapper = value;
                RaisePropertyChanged(() => OriginalMessageWrapper);
                RaisePropertyChanged(() => MessageAction);
                RaisePropertyChanged(() => PageTitle);
            }
        }

        public ObservableCollection<ISupportMessage> Messages
        {
            get
            { 
                return _messages;
            }
            set
            {
                _messages = value;
                RaisePropertyChanged(() => Messages);
            }
        }

        /// <summary>
        /// Uses the wrapper's FormattedSkufId when the wrapper exists and that id HasValue,
        /// otherwise a fixed fallback title; the Message setter also raises this property, though
        /// only OriginalMessageWrapper affects it.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                if (OriginalMessageWrapper != null && OriginalMessageWrapper.FormattedSkufId.HasValue())
                {
                    return OriginalMessageWrapper.FormattedSkufId;
                }

                return "Сообщение";
            }
        }

        public string Channel { get { return OriginalMessageWrapper?.Channel; } }

        protected BaseMessageDeailsViewModel(ISupportContentProvider supportContentProvider)
        {
            _feedContentProvider = Mvx.Resolve<IFeedContentProvider>();
            _messages=new ObservableCollection<ISupportMessage>();
            _supportContentProvider = supportContentProvider;
        }

        // ReSharper disable once TooManyArguments
        public void Init(int messageId, string userInfo, int feedId, string fromViewModel, string subjParam)
        {
            // A zero id triggers the hint that opens the Support menu section, but execution
            // continues and every field below is still assigned.
            if (messageId==0)
            {
                ChangePresentation(new OpenMenuItemHint(Section.Support));
            }
            MessageId = messageId;
            _feedId = feedId;
            _fromViewModel = fromViewModel;
            UserInfo = userInfo;
            SubjParam = subjParam;
        }


        public bool IsShowedPopup { get; set; }

        /// <summary>
        /// Checks run in priority order: AllowNps true gives Feedback even when FeedbackNps is also
        /// set; otherwise a non-null FeedbackNps gives FeedbackInfo; otherwise a present StatusId
        /// other than 6 gives Reply. A null wrapper, a missing status or status 6 gives None.
        /// Example: AllowNps false, FeedbackNps null, StatusId 3 → Reply.
        /// </summary>
        public MessageAction MessageAction
        {
            get
            {
                if (OriginalMessageWrapper?.AllowNps == true)
                {
                    return MessageAction.Feedback;
                }

                if (OriginalMessageWrapper?.FeedbackNps != null)
                {
                    return MessageAction.FeedbackInfo;
                }

                var statusId = OriginalMessageWrapper?.LastStatus?.StatusId;
                if (statusId.HasValue && statusId.Value != 6)
                {
                    return MessageAction.Reply;
                }
                return MessageAction.None;
            }
        }

        public UserMessageWrapper Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => PageTitle);
            }
        }

        public string UserInfo
        {
            get
            {
                return _userInfo;
            }
            set
            {
                _userInfo = value;
                RaisePropertyChanged(() => UserInfo);
            }
        }

        /// <summary>
        /// "CHAT".Equals is an exact, case-sensitive match, so a null or differently cased Channel
        /// yields false; the result is true only for that channel when IncId is null or empty.
        /// </summary>
        public bool SendDisableOutPso
        {
            get
            {
                return "CHAT".Equals(Channel) && !HasIncId;
            }
        }

        public bool HasIncId
        {
            get
            {
                return !string.IsNullOrEmpty(OriginalMessageWrapper?.IncId);
            }
        }

        /// <summary>
        /// Quiet load with no indicator, no messenger publish and no badge update. It returns true
        /// only for a non-null, error-free response with data; in every other case it returns false
        /// and leaves OriginalMessageWrapper unchanged.
        /// </summary>
        protected async Task<bool> LoadMessageCached()
        {
            var response = await _feedContentProvider.GetFeedItemDetails(FeedType.Support, MessageId.ToString(CultureInfo.InvariantCulture), true, false);
            if (response != null && !response.HasError && response.Data != null)
            {
                if (response.Data != null)
                {
                    OriginalMessageWrapper = new UserMessageWrapper(response.Data);
                }
                return true;
            }
            return false;
        }


        protected async Task<bool> LoadMessage(bool showIndicator = true)
        {
            try
            {
                if (showIndicator)
                {
                    ShowIndicator(StringResources.Loading);
                }
                // The two boolean flags are the reverse of those in LoadMessageCached.
                var response = await _feedContentProvider.GetFeedItemDetails(FeedType.Support, MessageId.ToString(CultureInfo.InvariantCulture), false, true);
                // Published before the response is checked, so listeners are notified even on
                // failure; the id is then null when the response or its data is missing.
                Mvx.Resolve<IMvxMessenger>().Publish(new UpdateFeedItemMessage(this, response?.Data?.Id.ToString()));
                if (showIndicator)
                {
                    HideIndicator();
                }
                // Only a response accepted by CheckServiceResponse replaces the wrapper; the
                // setter raises MessageAction and PageTitle itself.
                if (CheckServiceResponse(response, Activated, CommonStrings.ServiceNotAvailable_SupportMessage))
                {
                    OriginalMessageWrapper = new UserMessageWrapper(response.Data);
                    if (OriginalMessageWrapper.HasUnreadEvent)
                    {
                        // Support badge counters are refreshed only when the loaded message
                        // reports an unread event, and the load returns true only after that
                        // update has finished.
                        await Mvx.Resolve<BadgeContainer>().UpdateCounters(true, BadgeType.Support);
                    }
                    return true;
                }

                // On a rejected response the wrapper is not replaced, so MessageAction is raised
                // explicitly to let bindings re-evaluate it.
                RaisePropertyChanged(() => MessageAction);
                return false;
            }
            catch (Exception)
            {
                // Any exception from the request or the badge update ends up here: an error
                // message is shown, LoadingErrorOccured is set for derived classes, and the method
                // returns false.
                OnError("Возникла ошибка при загрузке сообщений");
                LoadingErrorOccured = true;
            }
            return false;
        }
    }
}
