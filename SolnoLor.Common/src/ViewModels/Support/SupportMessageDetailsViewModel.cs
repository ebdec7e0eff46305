/*
 * Runs the support screen for one thread. It either writes a new support request, or shows an
 * existing thread's history and sends replies to it. Activated first asks the provider whether
 * support is switched off, then fills Messages from cached and fresh thread data through
 * SetMessagesHistory. DoReplyCommand picks CreateNewThread or ReplyThread by whether the original
 * message has an id, and both toggle SendingInProgress around the upload. Choosing a subject
 * rewrites the UserInfo text that goes with a new request, and the add command allows one image of
 * up to 10 MB.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.PictureChooser;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Email;
using SolnoLor.Common.CustomPlugins;
using File = SolnoLor.Entities.Support.File;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Support;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Utilities;
using System.Text.RegularExpressions;
using SolnoLor.Common.Services;
using SolnoLor.Common.Hints;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;
using Timer = SolnoLor.Common.Extensions.Timer;

namespace SolnoLor.Common.ViewModels.Support
{
    /// <summary>
    /// View model behind the support message screen. It implements ISupportMessageWithAttachments,
    /// so callers outside the view model can push files in through AddAndValidateAttachment.
    /// </summary>
    public sealed class SupportMessageDetailsViewModel : BaseMessageDeailsViewModel, ISupportMessageWithAttachments
    {
        /// <summary>
        /// 10 * 1024 * 1024 bytes, the ceiling for the sum of all attachment sizes and for the read
        /// counter in the error path.
        /// </summary>
        private const int TEN_MB_SIZE = 10485760;
        /// <summary>
        /// Running sum of the Content lengths of the attachments. It is raised in
        /// AddAndValidateAttachment and lowered in DoRemoveAttahcmentCommand.
        /// </summary>
        long _totalAttachmentsSizeInBytes;
        string _disclamerTitle;
        string _disclamerBody;
        /// <summary>
        /// Grows in whole 16 KB buffer steps on every read in AddAndValidateAttachment and is only
        /// consulted when reading fails. For example, a 20,000-byte stream takes two reads and adds
        /// 32,768.
        /// </summary>
        int _bufferMax;
        bool _sendingInProgress;
        private bool _isFeedbackInfoVisible;
        /// <summary>
        /// Set when the feedback screen is opened, so the next Activated reloads a thread whose
        /// messages are already shown.
        /// </summary>
        private bool _refreshNeeded;
        private bool _supportUnavaliable;
        readonly IUserDialogs _userDialogService;

        /// <summary>
        /// Chosen subject. The key is one of the SUBJECT_ constants sent to the provider, and the
        /// value is the display text written into UserInfo.
        /// </summary>
        private KeyValuePair<string, string> _subjId;

        MvxCommand<Guid> _removeAttahcmentCommand;
        MvxCommand<File> _openAttachmentCommand;
        MvxCommand _deleteMessageCommand;
        MvxCommand _replyCommand;

        MvxCommand _addAttachmentCommand;
        MvxCommand _feedbackCommand;

        MvxCommand _showHideFeedbackInfoCommand;

        MvxCommand _supportCommand;

        /// <summary>
        /// Polling timer for OnTimerTick. StartUpdateTimer only creates one while this field is
        /// null.
        /// </summary>
        Timer _updateHistoryTimer;

        /// <summary>
        /// Subject keys passed to CreateMessage. SUBJECT_MOBILE is also the fallback when no
        /// subject was picked.
        /// </summary>
        public const string SUBJECT_MOBILE = "subj-mob";
        public const string SUBJECT_PAYMENT = "subj-payment";
        public const string SUBJECT_REG = "subj-reg";
        public const string SUBJECT_USAGE = "subj-usage";
        private readonly ITargetPlatform _targetPlatform;
        private readonly string _version;

        /// <summary>
        /// Raised only when downloading an attachment body fails, before the generic error message
        /// is shown.
        /// </summary>
        public event EventHandler<Exception> OnErrorException;
        public SupportMessageDetailsViewModel(ISupportContentProvider supportContentProvider, IFeedContentProvider feedContentProvider, IUserDialogs userDialogService):base(supportContentProvider)
        {
            Attachments = new ObservableCollection<BaseSupportMessageViewModel.Attachment>();
            _userDialogService = userDialogService;
            // Resolved once here for DoSupportCommand, while other methods resolve ITargetPlatform
            // again at the point of use.
            _targetPlatform = Mvx.Resolve<ITargetPlatform>();
            _version = GetType().GetTypeInfo().Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// A switched-off support service shows a fixed title instead of the thread's formatted id,
        /// so the SupportUnavaliable setter also raises PageTitle.
        /// </summary>
        public override string PageTitle => SupportUnavaliable ? StringResources.NewOrder : OriginalMessageWrapper.FormattedSkufId;

        public bool IsFeedbackInfoVisible
        {
            get { return _isFeedbackInfoVisible; }
            set
            {
                _isFeedbackInfoVisible = value;
                RaisePropertyChanged(() => IsFeedbackInfoVisible);
                // The button caption is derived from the visibility flag, so it has to be
                // re-raised on each toggle.
                RaisePropertyChanged(() => FeedbackInfoButtonText);
            }
        }

        public string FeedbackInfoButtonText => IsFeedbackInfoVisible ? StringResources.SupportMessageDetails_HideFeedback : StringResources.SupportMessageDetails_ShowFeedback;
        
        public bool HasAttachments => Attachments.Any();


        public bool SendingInProgress
        {
            get
            {
                return _sendingInProgress;
            }
            set
            {
                _sendingInProgress = value;
                // CanSend depends on this flag, so the binding is refreshed along with it.
                RaisePropertyChanged(() => CanSend);
                RaisePropertyChanged(() => SendingInProgress);
            }
        }

        /// <summary>
        /// True only for the Reply and CreateNew actions while no upload is running, so the send
        /// button is disabled during CreateNewThread and ReplyThread.
        /// </summary>
        public bool CanSend { get { return (this.MessageAction == MessageAction.Reply || MessageAction == MessageAction.CreateNew) && SendingInProgress == false; } }

        /// <summary>
        /// True while a new message is written, false for a reply in an existing thread.
        /// </summary>
        public bool IsNewMessage => MessageAction == MessageAction.CreateNew;

        public bool SupportUnavaliable
        {
            get
            {
                return _supportUnavaliable;
            }
            set
            {
                // The setter raises PageTitle and IsHistoryVisible too, because both are computed
                // from this flag.
                _supportUnavaliable = value;
                RaisePropertyChanged(() => SupportUnavaliable);
                RaisePropertyChanged(() => PageTitle);
                RaisePropertyChanged(() => IsHistoryVisible);
            }
        }

        public bool IsHistoryVisible => !SupportUnavaliable && false;

        public string DisclamerTitle
        {
            get
            {
                return _disclamerTitle ;
            }
            set
            {
                _disclamerTitle = value;
                RaisePropertyChanged(() => DisclamerTitle);
            }
        }
        public string DisclamerBody
        {
            get
            {
                return _disclamerBody;
            }
            set
            {
                _disclamerBody = value;
                RaisePropertyChanged(() => DisclamerBody);
            }
        }

        public long TotalAttachmentsSizeInBytes
        {
            get
            {
                return _totalAttachmentsSizeInBytes;
            }
            set
            {
                _totalAttachmentsSizeInBytes = value;
                RaisePropertyChanged(() => TotalAttachmentsSizeInBytes);
            }
        }

        public KeyValuePair<string, string> SubjId
        {
            get { return _subjId; }
            set
            {
                // The field is stored before ModifyUserInfo runs, because that method reads
                // SubjId.Value to rewrite the subject line.
                _subjId = value;

                ModifyUserInfo();

                RaisePropertyChanged(() => SubjId);
            }
        }

        public ICommand AddAttachmentCommand
        {
            get
            {
                // Commands are created lazily on first get and then reused, so a binding always
                // receives the same instance.
                _addAttachmentCommand = _addAttachmentCommand ?? new MvxCommand(DoAddAttachmentCommand);
                return _addAttachmentCommand;
            }
        }

        public ICommand RemoveAttahcmentCommand
        {
            get
            {
                _removeAttahcmentCommand = _removeAttahcmentCommand ?? new MvxCommand<Guid>(this.DoRemoveAttahcmentCommand);
                return _removeAttahcmentCommand;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<BaseSupportMessageViewModel.Attachment> Attachments { get; set; }


        public ICommand ReplyCommand
        {
            get
            {
                _replyCommand = _replyCommand ?? new MvxCommand(this.DoReplyCommand);
                return _replyCommand;
            }
        }

        public ICommand DeleteMessageCommand
        {
            get
            {
                _deleteMessageCommand = _deleteMessageCommand ?? new MvxCommand(this.DoDeleteMessageCommand);
                return _deleteMessageCommand;
            }
        }

        public ICommand OpenAttachmentCommand
        {
            get
            {
                _openAttachmentCommand = _openAttachmentCommand ?? new MvxCommand<File>(this.DoOpenAttachmentCommand);
                return _openAttachmentCommand;
            }
        }

        public ICommand FeedbackCommand
        {
            get
            {
                _feedbackCommand = _feedbackCommand ?? new MvxCommand(this.DoFeedbackCommand);
                return _feedbackCommand;
            }
        }

        public ICommand ShowHideFeedbackInfoCommand
        {
            get
            {
                _showHideFeedbackInfoCommand = _showHideFeedbackInfoCommand ?? new MvxCommand(this.DoShowHideFeedbackInfoCommand);
                return _showHideFeedbackInfoCommand;
            }
        }


        private void DoShowHideFeedbackInfoCommand()
        {
            // Toggling goes through the property, so FeedbackInfoButtonText is re-raised as well.
            IsFeedbackInfoVisible = !IsFeedbackInfoVisible;
        }

        private void DoFeedbackCommand()
        {
            // Makes the next Activated reload the thread after the feedback screen closes.
            _refreshNeeded = true;
            ShowViewModel<SupportFeedbackViewModel>(new
            {
                skufId =  OriginalMessageWrapper.SkufId.TrimStart('I', 'N', 'C', '0')
            });
        }


        public async Task<byte[]> LoadAttachmentByLink(string link)
        {
            var result = await _supportContentProvider.GetFile(link);
            // Only the Data payload of the provider result is passed on to the caller.
            return result.Data;
        }


        private async void DoOpenAttachmentCommand(File file)
        {
            // A body is downloaded only once. After a successful load it stays on the File object,
            // so later opens skip the request, and a null file is ignored.
            if (file != null && file.Body == null)
            {
                try
                {
                    var body = await LoadAttachmentByLink(file.Link);
                    file.Body = body;
                }
                catch (Exception e)
                {
                    if (OnErrorException != null)
                        OnErrorException(this, e);

                    OnError(StringResources.ErrorFromService);
                }
                
            }
        }

        private async void DoReplyCommand()
        {
            // Checks reachability first, so no upload starts offline.
            if (!IsHostReachable("http://ya.ru/"))
            {
                OnError(StringResources.NoNetworkError);
                return;
            }
            // A missing original message, or one without an id, means no thread exists yet, so a
            // new one is created instead of commenting on one.
            if (OriginalMessageWrapper == null || !OriginalMessageWrapper.SkufId.HasValue())
            {
                await CreateNewThread();
            }
            else
            {
                await ReplyThread();
            }
        }

        private async Task ReplyThread()
        {
            // The metric name depends on whether at least one attachment is going out with the
            // reply.
            ReportMetricaEvent(Attachments != null && Attachments.Any() ? MetrikaEvents.SupportSendReplyAttach : MetrikaEvents.SupportSendReply);

            SendingInProgress = true;
            if (Validate(Message, ""))
            {
                // Deferred query. The ToList below and CreateCommentary each enumerate it, and
                // each pass builds new File objects from the same attachment bytes.
                var files = Attachments.Select(att => new File
                {
                    Name = att.FileName,
                    Body = att.Content,
                });

                var miniFeedback = new FeedbackWrapper(new Feedback
                {
                    Text = Message.Message,
                    Created = DateTime.Now,
                    Files = files.ToList()
                });

                ShowBackgroundIndicator();
                var result = await _supportContentProvider.CreateCommentary(miniFeedback.Message, MessageId, files);
                HideBackgroundIndicator();
                if (result == null)
                {
                    OnError(StringResources.AttachmentsUploadError);
                }
                else if (result.HasError && result.Error.Code != "504")
                {
                    OnError("Не удалось отправить сообщение.");
                }
                else if (await LoadMessage() == true)
                {

                    SetMessagesHistory();
                    Message = new UserMessageWrapper();
                    Attachments.Clear();
                    RaisePropertyChanged(()=>this.Attachments);
                    RaisePropertyChanged(()=>this.HasAttachments);
                }
                else
                {
                    OnError("Не удалось обновить сообщения.");
                }
                // Runs whether or not the send succeeded, as long as validation passed.
                DataLoaded();
            }
            // Reset even when validation fails, so CanSend becomes true again.
            SendingInProgress = false;
        }

        private void StartUpdateTimer()
        {

            if (_updateHistoryTimer == null)
            {
                // Uses 5000 for both of the timer's timing arguments, with OnTimerTick as the
                // callback.
                _updateHistoryTimer = new Timer(OnTimerTick, null, 5000, 5000, false);
            }
        }

        private async Task CreateNewThread()
        {
            ReportMetricaEvent(Attachments != null && Attachments.Any() ? MetrikaEvents.SupportSendMessageAttach : MetrikaEvents.SupportSendMessage);

            SendingInProgress = true;
            if (Validate(Message, ""))
            {

                ShowIndicator();
                // Only on WinRT are attachments with equal file names renamed before upload.
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.WinRT && Attachments != null)
                {
                    if (Attachments.GroupBy(x => x.FileName).Any(y => y.Count() > 1))
                    {
                        foreach (var group in Attachments.GroupBy(x => x.FileName).Where(y => y.Count() > 1))
                        {
                            for (int i = 0; i < group.Count(); i++)
                            {
                                // Renaming is 1-based within each group of duplicates. For
                                // example, two "IMG_0.jpg" become "1_IMG_0.jpg" and "2_IMG_0.jpg",
                                // while unique names stay unchanged.
                                group.ElementAt(i).FileName = ($"{i + 1}_{group.ElementAt(i).FileName}");
                            }
                        }
                    }
                }


                var files = Attachments.Select(att => new File
                {
                    Name = att.FileName,
                    Body = att.Content,
                });

                // Records when the new request was sent, under a shared key in the common objects
                // service.
                Mvx.Resolve<ICommonObjectsService>().SetObjectWithKey<DateTime?>("sup_new_mes_date", DateTime.Now);
                // A default SubjId has a null key, so no choice falls back to SUBJECT_MOBILE.
                var sub = SubjId.Key ?? SUBJECT_MOBILE;
                // UserInfo, which holds the subject line kept by ModifyUserInfo, is appended after
                // a CRLF only when it has a value.
                var ui = UserInfo.HasValue() ? Message.Message + "\r\n" + UserInfo : Message.Message;


                var result = await _supportContentProvider.CreateMessage(sub, ui, string.Empty, string.Empty, files);
                HideIndicator();

                if (result == null)
                {
                    OnError(StringResources.AttachmentsUploadError);
                }
                else if (!result.HasError)
                {
                    // Marks the feed for refreshing so the new request appears there.
                    Settings.NeedFeedUpdate = true;

                    Close(this);
                    // After closing, a screen opened from SupportViewModel goes on to the feed at
                    // tab index 2. Other callers simply return to the previous view.
                    if (_fromViewModel == nameof(SupportViewModel))
                    {
                        ShowViewModel<FeedViewModel>(new
                        {
                            tabIndex = 2,
                            tabName = "Feedback",
                            closeSoftwareKeyboard = true
                        });
                    }
                }
                else
                {
                    OnError("Не удалось отправить сообщение.");
                }
            }
            SendingInProgress = false;
        }

        private void DoDeleteMessageCommand()
        {
            // Deleting is not performed here. The command only shows the ApiError alert.
            _userDialogService.Alert(StringResources.ApiError);
        }

        protected override bool AutoReportToMetricaOnActivated => false;

        public override async void Activated()
        {
            base.Activated();
            // Metrica is reported manually here, since AutoReportToMetricaOnActivated is false.
            ReportMetricaEvent(MetrikaEvents.SupportMessageDetails);
            var isError = await CheckDisclamerFos();

            // CheckDisclamerFos has already set the flag and the disclaimer texts when support is
            // off. This assignment also clears the flag when support is available again.
            SupportUnavaliable = isError;

            if (SupportUnavaliable)
            {
                // With support off, loading ends here. The thread is not fetched, and the badge
                // and close logic below is skipped.
                DataLoaded();
                return;
            }

            // Drops the reference to any earlier timer, so StartUpdateTimer can create a new one.
            _updateHistoryTimer = null;

            if (Message == null)
            {
                Message = new UserMessageWrapper();
            }
            if (Attachments == null)
            {
                Attachments = new ObservableCollection<BaseSupportMessageViewModel.Attachment>();
            }
            if (Messages == null)
            {
                Messages = new ObservableCollection<ISupportMessage>();
            }



            // CheckHostReachability gets Activated as its retry callback for when the host cannot
            // be reached.
            if (!SupportUnavaliable && CheckHostReachability(() => Activated()))
            {
                if (Messages.Any())
                {
                    // A thread already on screen is reloaded only after returning from the
                    // feedback screen. Either way this branch leaves without updating badges or
                    // calling DataLoaded.
                    if (_refreshNeeded)
                    {
                        _refreshNeeded = false;
                        if (await LoadMessage())
                        {
                            SetMessagesHistory();
                        }
                        return;
                    }
                }
                else
                {
                    // First opening shows cached data first, then replaces it with the fresh load.
                    // SetMessagesHistory rebuilds Messages each time.
                    if (await LoadMessageCached())
                    {
                        SetMessagesHistory();
                    }

                    if (await LoadMessage())
                    {
                        SetMessagesHistory();
                    }
                }
            }


            // Only a load without errors resets the support badge counter; any loading error
            // closes the screen instead.
            if (LoadingErrorOccured == false)
            {
                var badgeContainer = Mvx.Resolve<BadgeContainer>();
                badgeContainer.UpdateCounters(false, BadgeType.Support);
                RaisePropertyChanged(() => this.MessageAction);
            }
            else
            {
                Close(this);
            }
            DataLoaded();
        }

        private async Task<bool> CheckDisclamerFos()
        {
            var result = await _supportContentProvider.GetDisclamerFos();
            if (!result.HasError && result.Data != null)
            {
                // Support counts as disabled only when the service answers without error, sends
                // data, and its Disabled field equals the exact string "true". Any other case
                // returns false.
                if ((result.Data.Disabled?.Equals("true") ?? false))
                {
                    SupportUnavaliable = true;
                    DisclamerTitle = result.Data.Title;
                    DisclamerBody = result.Data.Text;
                    return true;
                }
            }

            return false;
        }

        private void ShowActionSheetPopup()
        {
            // A subject passed in as a parameter skips the sheet. Only SUBJECT_PAYMENT maps to a
            // subject, and any other value leaves SubjId unchanged.
            if (SubjParam != null)
            {

                switch (SubjParam)
                {
                    case SUBJECT_PAYMENT:
                        SubjId = new KeyValuePair<string, string>(SUBJECT_PAYMENT, StringResources.Support_Payments);
                        break;
                    default:
                        break;
                }
                return;
            }

            // Stops the sheet from being shown a second time for the same screen.
            if (IsShowedPopup)
            {
                return;
            }

            IsShowedPopup = true;

            var dialog = Mvx.Resolve<IUserDialogs>();
            var actionSheetConfig = new ActionSheetConfigExtended();

            // Dismissing the sheet without a choice closes the screen, so a new request always has
            // a subject chosen here.
            actionSheetConfig.CustomCancelAction = () =>
            {
                Close(this);
                return;
            };

            actionSheetConfig.Title = StringResources.Support_ChoiceSubject;

            actionSheetConfig.Options = new[]
            {
                new ActionSheetOption(StringResources.Support_Payments,() =>
                {
                    // Each option sets SubjId, which also rewrites UserInfo, and reports the
                    // choice to two metrics. PersonalData and Verification share the SUBJECT_REG
                    // key and differ only in display text.
                    SubjId = new KeyValuePair<string, string>(SUBJECT_PAYMENT, StringResources.Support_Payments);
                    ReportMetricaEvent(MetrikaEvents.SupportNewMessageSubject, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.Params.Subject, StringResources.Support_Payments}
                             }
                    });
                    ReportMetricaEvent(MetrikaEvents.Params.SupportMessageTopic, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.SupportFormsParams.Topic, StringResources.Support_Payments}
                             }
                    });
                }),
                new ActionSheetOption(StringResources.PersonalData, () =>
                {
                    SubjId = new KeyValuePair<string, string>(SUBJECT_REG, StringResources.PersonalData);
                    ReportMetricaEvent(MetrikaEvents.SupportNewMessageSubject, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.Params.Subject, StringResources.PersonalData}
                             }
                    });
                    ReportMetricaEvent(MetrikaEvents.Params.SupportMessageTopic, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.SupportFormsParams.Topic, StringResources.PersonalData}
                             }
                    });

                }),
                new ActionSheetOption(StringResources.ProfileView_Verification,() =>
                {
                    SubjId = new KeyValuePair<string, string>(SUBJECT_REG, StringResources.ProfileView_Verification);
                    ReportMetricaEvent(MetrikaEvents.SupportNewMessageSubject, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.Params.Subject, StringResources.ProfileView_Verification}
                             }
                    });
                    ReportMetricaEvent(MetrikaEvents.Params.SupportMessageTopic, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.SupportFormsParams.Topic, StringResources.ProfileView_Verification}
                             }
                    });
                }),
                new ActionSheetOption(StringResources.Support_Service, () =>
                {
                    SubjId = new KeyValuePair<string, string>(SUBJECT_USAGE, StringResources.Support_Service);
                    ReportMetricaEvent(MetrikaEvents.SupportNewMessageSubject, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.Params.Subject, StringResources.Support_Service}
                             }
                    });
                    ReportMetricaEvent(MetrikaEvents.Params.SupportMessageTopic, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.SupportFormsParams.Topic, StringResources.Support_Service}
                             }
                    });
                }),
                new ActionSheetOption(StringResources.Other, () =>
                {
                    SubjId = new KeyValuePair<string, string>(SUBJECT_MOBILE, StringResources.Other);
                    ReportMetricaEvent(MetrikaEvents.SupportNewMessageSubject, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.Params.Subject, StringResources.Other}
                             }
                    });
                    ReportMetricaEvent(MetrikaEvents.Params.SupportMessageTopic, new MetricaParameter
                    {
                        Parameters =
                             {
                                {MetrikaEvents.SupportFormsParams.Topic, StringResources.Other}
                             }
                    });
                }),
                new ActionSheetOption(StringResources.Cancel, () =>
                {
                    Close(this);
                    return;
                }),
            };

            dialog.ActionSheet(actionSheetConfig);

        }

        private async void OnTimerTick(object obj)
        {
            // Starts with an empty collection that, after a successful load, holds just
            // OriginalMessageWrapper.
            ObservableCollection<ISupportMessage> updatedMessages = new ObservableCollection<ISupportMessage>();

            if (CheckHostReachability(() => OnTimerTick(obj)))
            {
                // Stops the periodic timer while a load runs, so ticks do not overlap during the
                // await.
                _updateHistoryTimer?.Cancel();
                if (await LoadMessage(false) == false)
                {
                    return;
                }

                await Task.Delay(500);

                updatedMessages.Add(OriginalMessageWrapper);
                // Called before Messages is replaced, so bodies already downloaded into the old
                // list are copied onto the new one.
                MergeFilesInMessages(updatedMessages);
                this.Messages = updatedMessages;

                // Polling ends once every message reports IsSended. Otherwise StartUpdateTimer is
                // called, which only creates a timer when the field is null.
                if (this.Messages.All(x => x.IsSended))         //if all messages already sended, we stop the timer
                {
                    _updateHistoryTimer?.Cancel();
                    _updateHistoryTimer = null;
                }
                else if (this.Messages.Any(x => x.IsSended == false))
                {
                    StartUpdateTimer();
                }
            }
        }

        private void MergeFilesInMessages(IEnumerable<ISupportMessage> updatedMessages)
        {
            for (int i = 0; i < this.Messages.Count; i++)
            {
                // Messages are paired by their text, and the first match with equal Message wins.
                // Files are then paired by Name, and only non-null bodies are carried over.
                var updMess = updatedMessages.FirstOrDefault(x => x.Message == this.Messages[i].Message);

                if (updMess?.Files != null)
                {
                    foreach (var file in updMess.Files)
                    {
                        var mess = this.Messages[i].Files.FirstOrDefault(x => x.Name == file.Name);

                        if (mess != null && mess.Body != null)
                        {
                            file.Body = mess.Body;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Two messages are equal by Id when both have one. When either Id is 0, they are compared
        /// by message text instead.
        /// </summary>
        private class MessageEqualityComparer : IEqualityComparer<ISupportMessage>
        {
            public bool Equals(ISupportMessage x, ISupportMessage y)
            {

                if (x.Id == 0 || y.Id == 0)
                {
                    return x.Message == y.Message;
                }
                return x.Id.Equals(y.Id);
            }
            public int GetHashCode(ISupportMessage obj)
            {
                return obj.GetHashCode();
            }
        }

        public override void Deactivated()
        {
            base.Deactivated();
            // Cancels polling but keeps the reference. Activated clears it on the next visit.
            _updateHistoryTimer?.Cancel();
        }

        private void SetMessagesHistory()
        {
            Messages.Clear();

            // Status events are left out. The rest are wrapped, copied into a collection and
            // sorted by CreatedDate, so the repair pass and AddRange see the same wrapper objects.
            var responseList = OriginalMessageWrapper?.FeedDetails?.Detail?.SupportEvents?
                .Where(x => x.EventType != "status")
                .Select(x => new StatusHistoryDecor(x))
                .ToObservableCollection<ISupportMessage>()
                .OrderBy(x => x.CreatedDate) ?? Enumerable.Empty<ISupportMessage>();

            RepairCommentsMimeIfNeeded(responseList);

            // The original message always comes first, followed by the comments in date order.
            Messages.Add(OriginalMessageWrapper);

            // The null-conditional chain gives null when any level of the details is missing, and
            // an empty sequence is used instead.
            Messages.AddRange(responseList);
        }

        private async Task<List<FeedbackWrapper>> LoadMessageHistoryCached()
        {
            try
            {
                if (OriginalMessageWrapper == null)
                {
                    // A missing original message is turned into LoadingErrorOccured through the
                    // catch. The method returns null in every case.
                    throw new ArgumentNullException(nameof(OriginalMessageWrapper));
                }


            }
            catch
            {
                LoadingErrorOccured = true;
            }

            return null;

        }

        protected override void ReportWriteSupportMetrica()
        {
            // Reports opening the FAQ screen with the new-message banner click as its referer.
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters =
                     {
                        {MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.SupportNewMessageBannerClick}
                     }
            });
        }

        private async Task<List<FeedbackWrapper>> LoadMessageHistory(bool showIndicators = true)
        {
            return null;

        }

        private void RepairCommentsMimeIfNeeded(IEnumerable<ISupportMessage> commentaries)
        {
            foreach (var comment in commentaries)
            {
                if (comment.Files != null)
                {
                    foreach (var file in comment.Files)
                    {
                        // Only files whose MIME type fails validation are given one derived from
                        // their extension.
                        if (!FileHelper.IsValidMime(file.Mime))
                        {
                            file.Mime = FileHelper.GetMimeType(file.Ext);
                        }
                    }
                }
            }
        }

        private void DoAddAttachmentCommand()
        {
            // The command allows a single attachment and shows an alert instead of the picker once
            // one is present.
            if (Attachments.Count >= 1)
            {
                _userDialogService.Alert(StringResources.SupportMessageDetails_NoMoreThanOne);
                return;
            }
            var pictureChooserTask = Mvx.Resolve<IMvxPictureChooserTask>();
            // In the MvvmCross picture chooser, the first number is the maximum pixel dimension
            // and the second is the JPEG quality percent. Android passes 0 and 95, WP 1920 and
            // 100, and other platforms 800 and 100.
            switch (Mvx.Resolve<ITargetPlatform>().Platform)
            {
                case Platform.WP:
                    pictureChooserTask.ChoosePictureFromLibrary(1920, 100, OnPictureAvailable, OnPictureCancel);
                    break;
                case Platform.Droid:
                    pictureChooserTask.ChoosePictureFromLibrary(0, 95, OnPictureAvailable, OnPictureCancel);
                    break;
                default:
                    pictureChooserTask.ChoosePictureFromLibrary(800, 100, OnPictureAvailable, OnPictureCancel);
                    break;
            }
        }

        private void OnPictureAvailable(Stream stream)
        {
            // Passing no file name makes AddAndValidateAttachment name the image IMG_{count}.jpg.
            this.AddAndValidateAttachment(stream, null);
        }

        public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(this.DoSupportCommand);
                return _supportCommand;
            }
        }

        private void DoSupportCommand()
        {
            if (_targetPlatform.IsIosPlatform())
            {
                // On iOS, a screen opened from SupportViewModel just closes back to it, and any
                // other caller opens the Support menu section.
                if (_fromViewModel == nameof(SupportViewModel))
                {
                    Close(this);
                    return;
                }
                ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
                {
                    Parameters =
                    {
                        {MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.SupportNewMessageBannerClick}
                    }
                });
                ChangePresentation(new OpenMenuItemHint(Section.Support));
                return;
            }


            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters =
                {
                    {MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.SupportNewMessageBannerClick}
                }
            });


            // Other platforms navigate to SupportViewModel, passing the current millisecond, a
            // value from 0 to 999, as the parameter.
            ShowViewModel<SupportViewModel>(DateTime.Now.Millisecond);

        }

        public void AddAndValidateAttachment(Stream stream, string fullFileName)
        {
            if (stream != null)
            {
                try
                {
                    byte[] content;
                    int bytesRead;
                    // The stream is copied in 16 KB chunks into memory, so the full size is known
                    // before the limit check.
                    byte[] buffer = new byte[16 * 1024]; // 16KB
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            memoryStream.Write(buffer, 0, bytesRead);
                            _bufferMax += buffer.Length;
                        }
                        content = memoryStream.ToArray();
                    }
                    // The stream is disposed here once it has been read. When Read throws, the
                    // catch below runs instead.
                    stream.Dispose();





                    // The new file plus what is already attached must fit into 10,485,760 bytes.
                    // For example, 9,000,000 attached plus 1,500,000 new makes 10,500,000, so the
                    // alert is shown and nothing is added.
                    if (content.Length + TotalAttachmentsSizeInBytes <= TEN_MB_SIZE)
                    {
                        var fileName = fullFileName.HasValue()
                                    ? Path.GetFileName(fullFileName)
                                    : $"IMG_{Attachments.Count}.jpg";


                        var att = new BaseSupportMessageViewModel.Attachment
                        {
                            Content = content,
                            FileName = fileName,
                            Extension = Path.GetExtension(fileName),
                            FullFileName = fullFileName
                        };


                        Attachments.Add(att);


                        // The total is raised only after a successful add, so rejected files do
                        // not use up the budget.
                        TotalAttachmentsSizeInBytes += content.Length;
                        RaisePropertyChanged(() => this.Attachments);
                        RaisePropertyChanged(() => this.HasAttachments);
                    }
                    else
                    {

                        _userDialogService.Alert(StringResources.FileSIze10MBErrorOneFile, null, StringResources.Close);
                    }

                }
                catch (Exception ex)
                {
                    // A failure after more than 10 MB of buffer steps is shown as the size error.
                    // Other failures are traced and shown as a generic image error.
                    if (_bufferMax > TEN_MB_SIZE)
                    {
                        _userDialogService.Alert(StringResources.FileSIze10MBErrorOneFile, null, StringResources.Close);

                    }
                    else
                    {
                        Mvx.Trace(MvxTraceLevel.Error, ex.Message);
                        _userDialogService.Alert(StringResources.ErrorImageChoose, null, StringResources.Close);
                    }

                }
            }
            else
            {
                _userDialogService.Alert(StringResources.ErrorImageChoose, null, StringResources.Close);
            }
        }

        private void OnPictureCancel()
        {
        }

        private void DoRemoveAttahcmentCommand(Guid guid)
        {
            // An unknown Guid finds nothing and changes nothing.
            var attachment = Attachments.FirstOrDefault(x => x.TempGuid == guid);
            if (attachment != null)
            {
                var size = attachment.Content.Length;
                attachment.Content = null;
                Attachments.Remove(attachment);
                // Subtracting the removed size gives that room back to later
                // AddAndValidateAttachment calls.
                TotalAttachmentsSizeInBytes -= size;

                RaisePropertyChanged(() => this.Attachments);
                RaisePropertyChanged(() => this.HasAttachments);
            }
        }

        private void ModifyUserInfo()
        {
            var subject = StringResources.Support_Subject;

            // If UserInfo already has the subject label, the Multiline pattern replaces the rest
            // of that line with the new value. Otherwise a label-and-value line is added after
            // each line matched by the second pattern, which is kept through $1.
            var newUserInfo = UserInfo.Contains(subject)
                ? Regex.Replace(UserInfo, $"^({subject}).*$", "$1" + SubjId.Value, RegexOptions.Multiline)
                : Regex.Replace(UserInfo, @"(Ф\.И\.О\.:.*\n)", "$1" + subject + SubjId.Value + "\n");

            UserInfo = newUserInfo;
        }
    }
}
