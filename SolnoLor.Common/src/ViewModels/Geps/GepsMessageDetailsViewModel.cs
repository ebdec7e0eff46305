/*
 * Shows one message thread and its payment state, and routes links found in the messages. Init
 * stores the thread id, and ViewLoaded then calls LoadMessage. LoadMessage takes the newest
 * message as TopMessage and splits the rest into unread and history lists. From that newest
 * message it picks the identifiers that drive the fine lookup and the bill query. LoadPaymentInfo
 * then fills BillResponse, and the discount, duty and pay-text properties are all read from that
 * bill's attributes. ParseUrl tries two link patterns that map to in-app screens and otherwise
 * falls back to deeplink handling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using System.Linq;
using System.Text.RegularExpressions;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Entities.Geps;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Geps;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Entities.Payment;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Geps
{
    public class GepsMessageDetailsViewModel : BusyCapableViewModel
    {
        private readonly IFeedContentProvider _feedContentProvider;
        private readonly IPaymentContentProvider _paymentContentProvider;
        private readonly IGepsContentProvider _gepsContentProvider;

        /// <summary>
        /// Both lists hold only the older messages; the newest one is kept apart as TopMessage and
        /// never appears in either.
        /// </summary>
        private List<GepsMessageDecor> _unreadMessages;
        private List<GepsMessageDecor> _historyMessages;

        private MvxCommand<GepsAttachmentDecor> _showSignatureDetailsCommand;
        private MvxCommand<GepsMessageDecor> _expandMessageCommand;
        private MvxCommand<GepsAttachmentDecor> _openFileCommand;
        private MvxCommand _showFaqAppealCommand;
        
        private MvxCommand _payCommand;
        private ICommand _goToViolationInfoCommand;

        /// <summary>
        /// Set by Init before the view loads, and used as the feed item id when LoadMessage fetches
        /// the thread.
        /// </summary>
        private string _threadId;
        private GepsMessageDecor _topMessage;
        private BillResponse _billResponse;

        /// <summary>
        /// Bill number for the payment query; it can come from LinksFkNumber, FkNumber or Uin of
        /// the newest message.
        /// </summary>
        private string _uin;

        /// <summary>
        /// Set only from a LinksFkNumber or FkNumber that starts with "188"; it is the bill id
        /// matched against the user's fines and passed as uin to the violation screen.
        /// </summary>
        private string _uinInfo;
        /// <summary>
        /// Taken from the newest message's FkNumberHash; together with _uinInfo it gates
        /// CanShowFineDetails.
        /// </summary>
        private string _md5;
        private string _articleName;

        /// <summary>
        /// Navigation passes the thread id here by parameter name; this must run before ViewLoaded,
        /// or LoadMessage queries with a null id.
        /// </summary>
        public void Init(string threadId)
        {
            _threadId = threadId;
        }

        /// <summary>
        /// The three providers come from the IoC container: the feed provider fetches the thread,
        /// the payment provider fetches the bill, and the GEPS provider downloads attachment files.
        /// </summary>
        public GepsMessageDetailsViewModel(IGepsContentProvider gepsContentProvider, 
            IFeedContentProvider feedContentProvider, 
            IPaymentContentProvider paymentContentProvider)
        {
            _gepsContentProvider = gepsContentProvider;
            _feedContentProvider = feedContentProvider;
            _paymentContentProvider = paymentContentProvider;
        }

        private List<GepsMessageWrapper> _messages;

        /// <summary>
        /// The thread's messages in the order the server sends them, for screens that list the
        /// whole thread in one list (the Business letter screen).
        /// </summary>
        public List<GepsMessageWrapper> Messages
        {
            get { return _messages; }
            set
            {
                _messages = value;
                RaisePropertyChanged(() => Messages);
            }
        }

        public string ThreadId => _threadId;

        /// <summary>
        /// The details of the fine a traffic-police letter is about, when that fine is among the
        /// user's fines; screens that show them under the letter (the Business one) embed them.
        /// </summary>
        public GibddFineDetailsViewModel ChildGibddViewModel { get; private set; }

        public List<GepsMessageDecor> UnreadMessages
        {
            get { return _unreadMessages; }
            set
            {
                _unreadMessages = value;
                RaisePropertyChanged(()=> UnreadMessages);
            }
        }

        public List<GepsMessageDecor> HistoryMessages
        {
            get { return _historyMessages; }
            set
            {
                _historyMessages = value;
                RaisePropertyChanged(()=> HistoryMessages);
                RaisePropertyChanged(()=> HasHistory);
            }
        }

        /// <summary>
        /// Re-announced by the HistoryMessages setter, because it is computed from that list and
        /// has no change notification of its own.
        /// </summary>
        public bool HasHistory => HistoryMessages.IsNotNullOrEmpty();

        /// <summary>
        /// Every header property below reads TopMessage, so the setter re-announces each of them; a
        /// new header property must also be added here, or the view keeps its old value.
        /// </summary>
        public GepsMessageDecor TopMessage
        {
            get { return _topMessage; }
            set
            {
                _topMessage = value;
                RaisePropertyChanged(() => TopMessage);
                RaisePropertyChanged(() => IsMarkVisible);
                RaisePropertyChanged(() => DirectionCode);
                RaisePropertyChanged(() => MessageId);
                RaisePropertyChanged(() => SendDate);
                RaisePropertyChanged(() => FromName);
                RaisePropertyChanged(() => Subject);
                RaisePropertyChanged(() => Text);
                RaisePropertyChanged(() => IsUnread);
                RaisePropertyChanged(() => IsGibdd);
                RaisePropertyChanged(() => CanShowFineDetails);
            }
        }

        public bool IsMarkVisible => TopMessage?.IsMarkVisible ?? false;

        public string DirectionCode => TopMessage?.DirectionCode;

        public long MessageId => TopMessage.MessageId;

        public string SendDate => TopMessage.SendDate;

        public string FromName => TopMessage.FromName;

        public string Subject => TopMessage.Subject;

        public string Text => TopMessage.Text;

        /// <summary>
        /// Both are fixed at true, so the top message header always binds as unread and expanded,
        /// whatever the decor's own flags say.
        /// </summary>
        public bool IsUnread => true;
        
        public bool IsExpanded => true;

        public bool IsGibdd => TopMessage?.IsGibdd ?? false;

        public override string PageTitle => StringResources.Message;

        /// <summary>
        /// Needs a traffic-police top message plus both _uinInfo and _md5; LoadMessage fills those
        /// fields before setting TopMessage, so the notification raised by the setter sees their
        /// final values.
        /// </summary>
        public bool CanShowFineDetails => TopMessage != null && TopMessage.IsGibdd && _uinInfo.HasValue() && _md5.HasValue();

        /// <summary>
        /// All payment properties are computed from this object, so setting it announces every one
        /// of them. A null value turns the flags to false and blanks the amounts.
        /// </summary>
        public BillResponse BillResponse
        {
            get => _billResponse;
            set
            {
                _billResponse = value;
                RaisePropertyChanged(() => HasPayment);
                RaisePropertyChanged(() => HasDiscount);
                RaisePropertyChanged(() => DiscountDateTime);
                RaisePropertyChanged(() => PayButtonVisible);
                RaisePropertyChanged(() => IsPaid);
                RaisePropertyChanged(() => IsSupplierNotSupported);
                RaisePropertyChanged(() => Amount);
                RaisePropertyChanged(() => OriginalAmount);
                RaisePropertyChanged(() => ActualBeforeDate);
                RaisePropertyChanged(() => PayText);
                RaisePropertyChanged(() => PaymentDiscountVisible);
                RaisePropertyChanged(() => PaymentNonDiscountVisible);
                RaisePropertyChanged(() => HasDuty);
            }
        }

        /// <summary>
        /// With no bill or no amount, the lifted comparison null &gt; 0 is false, so a missing bill
        /// counts as no payment.
        /// </summary>
        public bool HasPayment => BillResponse?.Bill?.Amount > 0;

        /// <summary>
        /// Counts as a discount only when the attributes DiscountSize, DiscountDate and
        /// OriginalAmount are all present and DiscountDate parses to a date not yet past. Because
        /// the parsed date is midnight and it is compared with DateTime.Now, the discount stops
        /// counting as soon as its own day has begun.
        /// </summary>
        public bool HasDiscount
        {
            get
            {
                if (_billResponse?.Bill?.Attributes?.Attributes != null)
                    if (_billResponse.Bill.Attributes.Attributes.Any(x => x.Name == "DiscountSize"))
                        if(_billResponse.Bill.Attributes.Attributes.Any(x => x.Name == "DiscountDate"))
                            if(_billResponse.Bill.Attributes.Attributes.Any(x => x.Name == "OriginalAmount"))
                                if(DiscountDateTime != null && DiscountDateTime >= DateTime.Now)
                                    return true;

                return false;
            }
        }


        /// <summary>
        /// True when the bill carries both MultiplierSize and OriginalAmount; unlike HasDiscount,
        /// no date is involved.
        /// </summary>
        public bool HasDuty
        {
            get
            {
                if (_billResponse?.Bill?.Attributes?.Attributes != null)
                    if (_billResponse.Bill.Attributes.Attributes.Any(x => x.Name == "MultiplierSize"))
                        if (_billResponse.Bill.Attributes.Attributes.Any(x => x.Name == "OriginalAmount"))
                            return true;

                return false;
            }
        }

        /// <summary>
        /// Raised with a null sender after an attachment is fetched and also after it is cleared;
        /// subscribers tell the two apart by whether Data is null.
        /// </summary>
        public event EventHandler<GepsAttachmentDecor> AttachDownloaded;

        /// <summary>
        /// Parses the DiscountDate attribute exactly as yyyy-MM-dd. Any other form, such as "0", or
        /// a missing attribute returns null.
        /// </summary>
        public DateTime? DiscountDateTime
        {
            get
            {
                string value = BillResponse?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "DiscountDate")?.Value;

                DateTime parsedValue;
                if (DateTime.TryParseExact(value, "yyyy-MM-dd", System.Globalization.CultureInfo.CurrentUICulture, System.Globalization.DateTimeStyles.None, out parsedValue))
                    return parsedValue;

                return null;
            }
        }

        /// <summary>
        /// Hidden when there is no positive amount, the bill is paid, the supplier is unsupported,
        /// or the error code equals "6000".
        /// </summary>
        public bool PayButtonVisible => HasPayment && BillResponse != null && !IsPaid && !IsSupplierNotSupported && BillResponse.Error.Code != "6000";

        public bool IsPaid => BillResponse?.Bill?.IsPaid ?? false;

        public bool IsSupplierNotSupported => BillResponse?.IsSupplierNotSupported ?? false;

        /// <summary>
        /// Interpolation turns a null amount into an empty string, so with no bill this reads as
        /// just " ₽"; OriginalAmount behaves the same way.
        /// </summary>
        public string Amount => $"{BillResponse?.Bill?.Amount} ₽";

        public string OriginalAmount => $"{BillResponse?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "OriginalAmount")?.Value} ₽";

        public DateTime? ActualBeforeDate => BillResponse?.Bill?.ActualBeforeDate;

        /// <summary>
        /// A value of "0" is treated the same as a missing original amount.
        /// </summary>
        public bool HasOriginalAmount
        {
            get
            {
                var originalAmount = _billResponse?.Bill?.Attributes?.Attributes
                    ?.FirstOrDefault(x => x.Name == "OriginalAmount")?.Value;

                return originalAmount.HasValue() && originalAmount != "0";
            }
        }

        /// <summary>
        /// Compares the raw attribute text, which DiscountDateTime cannot parse; for "0" that
        /// property returns null, and this one returns true.
        /// </summary>
        public bool HasZeroDiscountDate
        {
            get
            {
                var discountDate = _billResponse?.Bill?.Attributes?.Attributes
                    ?.FirstOrDefault(x => x.Name == "DiscountDate")?.Value;

                return discountDate == "0";
            }
        }

        /// <summary>
        /// Checks are taken in order: paid, live discount, expired discount with a due date, zero
        /// discount date, then the default text. For example, DiscountDate "0" on an unpaid bill
        /// fails the parse, so HasDiscount is false and the expired check is skipped. It then
        /// reaches the electronic-payment text.
        /// </summary>
        public string PayText
        {
            get
            {
                if (IsPaid)
                    return StringResources.Paid;


                if (HasDiscount)
                    return $"{StringResources.PayDiscount} {DiscountDateTime:dd.MM.yyyy}";

                if (DiscountDateTime != null && DiscountDateTime < DateTime.Now)
                    if(ActualBeforeDate != null)
                        return $"{StringResources.PayUntil} {ActualBeforeDate:dd.MM.yyyy}";

                if (HasZeroDiscountDate)
                    return StringResources.Bill_ViaElectronicPayment;

                return StringResources.ForPaid;
            }
        }

        /// <summary>
        /// A zero discount date shows the discount block even when the bill is paid, because that
        /// term is outside the !IsPaid test.
        /// </summary>
        public bool PaymentDiscountVisible => (!IsPaid && HasDiscount) || HasZeroDiscountDate;

        public bool PaymentNonDiscountVisible => !IsPaid && !HasDiscount;


        /// <summary>
        /// Filled only during LoadMessage, which raises the change for it by hand because the
        /// auto-property does not.
        /// </summary>
        public List<GepsAttachmentDecor> AttachmentsByLastMessage { get; set; }

        /// <summary>
        /// Notifies the GEPS view models to refresh before loading, so other GEPS screens update
        /// whenever this one opens.
        /// </summary>
        public async override void ViewLoaded()
        {
            ViewModelContentHelper.NotifyViewModelsToUpdateData(ViewModelMarker.Geps);
            base.ViewLoaded();

            // Passes ViewLoaded itself as the retry action, so the whole load, including the
            // notification, runs again once the host is reachable.
            if (!CheckHostReachability(ViewLoaded))
            {
                return;
            }

            await LoadMessage();                                        
        }

        /// <summary>
        /// Fetches the thread as a GEPS feed item. It then builds the split lists, the header,
        /// identifiers, flat list, fine details and bill, in that order, and hides the indicator on
        /// every path.
        /// </summary>
        async Task LoadMessage()
        {
            ShowIndicator();
            var response = await _feedContentProvider.GetFeedItemDetails(FeedType.GEPS_Thread, _threadId);
            if (CheckServiceResponse(response, true))
            {
                if (response.Data != null && response.Data.Detail.Messages.Any())
                {
                    var messages = response.Data.Detail.Messages?.Select(x => new GepsMessageDecor(x)
                    {
                        ShowFaqAppealCommand = ShowFaqAppealCommand
                    }).ToList();

                    // The server list is reversed so that its last element becomes first. For
                    // example, server order A, B, C becomes C, B, A; C becomes the top message,
                    // and B and A are split by IsUnread.
                    messages.Reverse();

                    var last = messages.First();
                    messages.RemoveAt(0);

                    UnreadMessages = messages.Where(x => x.IsUnread).ToList();
                    HistoryMessages = messages.Where(x => !x.IsUnread).ToList();

                    if (last != null)
                    {
                        AttachmentsByLastMessage = last.Attachments?.Select(x => new GepsAttachmentDecor(x)).ToList();
                        if (AttachmentsByLastMessage != null)
                        {
                            // False sorts before true, so unsigned attachments come first and
                            // signed ones last.
                            AttachmentsByLastMessage.Sort((x, y) => x.HasSignature.CompareTo(y.HasSignature));
                            RaisePropertyChanged(()=> AttachmentsByLastMessage);
                        }

                        // LinksFkNumber is taken first, skipping empty strings and the literal
                        // text "null". It always becomes _uin, but it becomes _uinInfo only when
                        // it starts with "188".
                        if (last?.LinksFkNumber != null && !string.IsNullOrEmpty(last.LinksFkNumber))
                        {
                            if (last?.LinksFkNumber != "null")
                            {
                                if (last?.LinksFkNumber?.StartsWith("188") == true)
                                {
                                    _uinInfo = last.LinksFkNumber;
                                }

                                _uin = last.LinksFkNumber;
                            }
                        }

                        // FkNumber fills only what LinksFkNumber left empty. For example, with no
                        // link number and FkNumber "188…", both _uinInfo and _uin take FkNumber.
                        if (last?.FkNumber != null && !string.IsNullOrEmpty(last.FkNumber) &&
                            last.FkNumber != "null")
                        {
                            if (_uinInfo == null && last.FkNumber.StartsWith("188"))
                            {
                                _uinInfo = last.FkNumber;
                            }

                            if (_uin == null)
                            {
                                _uin = last.FkNumber;
                            }
                        }
                        else if (last?.Uin != null && !string.IsNullOrEmpty(last.Uin) && last.Uin != "null")
                        {
                            // Reached only when FkNumber is unusable; it then replaces _uin even
                            // when LinksFkNumber already set it.
                            _uin = last.Uin;
                        }

                        // Copied unconditionally, so a message without a hash leaves _md5 null and
                        // CanShowFineDetails false.
                        _md5 = last.FkNumberHash;

                        _articleName = last.GetAddParam("articleName");
                    }

                    // Set before the fine lookup below, because IsGibdd reads TopMessage.
                    TopMessage = last;

                    // Unlike the split lists, this keeps the server order and all messages
                    // including the newest. Each wrapper gets a CoreMessage holding only the
                    // listed fields plus its own attachment decors.
                    Messages = response.Data.Detail.Messages.Select(x => new GepsMessageWrapper(new CoreMessage
                    {
                        MessageId = x.MessageId,
                        ThreadId = x.ThreadId,
                        DirectionCode = x.DirectionCode,
                        Text = x.Text,
                        UpdateDateMilliseconds = x.UpdateDateMilliseconds
                    })
                    {
                        Attachments = x.Attachments?.Select(a => new GepsAttachmentDecor(a)).ToList()
                    }).ToList();

                    // Searched only for traffic-police letters with a _uinInfo. It scans every
                    // fine group that has bills and takes the first bill whose BillId equals
                    // _uinInfo, so ChildGibddViewModel stays unset when there is no match.
                    var fine = IsGibdd && _uinInfo.HasValue()
                        ? Mvx.Resolve<InformersContainer>().Gibdd?.Section?.Groups?.Where(g => g.Bills != null)
                            .SelectMany(g => g.Bills).FirstOrDefault(b => b.BillId == _uinInfo)
                        : null;
                    if (fine != null)
                    {
                        // Loaded as navigation loads view models, so an app that maps the fine
                        // details to its own view model (the Business one) gets that one.
                        ChildGibddViewModel = (GibddFineDetailsViewModel)Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(
                            new MvxViewModelRequest(typeof(GibddFineDetailsViewModel),
                                new MvxBundle(new Dictionary<string, string> { { "serializedFine", Mvx.Resolve<IMvxJsonConverter>().SerializeObject(fine) } }), null), null);
                    }

                    // Runs after _uin is settled, because the bill query uses it.
                    await LoadPaymentInfo();

                    DataLoaded();
                }
            }
            // Outside both ifs, so a failed response or an empty thread still clears the
            // indicator, but DataLoaded is then not called.
            HideIndicator();
        }

        /// <summary>
        /// Queries the bill by number with the GEPS sender code. If _uin is empty no query is made,
        /// and BillResponse keeps its previous value.
        /// </summary>
        private async Task LoadPaymentInfo()
        {
            if (!string.IsNullOrEmpty(_uin))
            {
                var paramsDic = new Dictionary<string, string>
                {
                    {
                        PaymentConstants.BillNumber, _uin
                    },
                    {
                        PaymentConstants.SenderTypeCode, PaymentConstants.SenderTypeCode_Geps
                    }
                };

                var billResponse = await _paymentContentProvider.BillByParams(paramsDic);

                // A null response or one with an error sets BillResponse to null, which hides all
                // payment UI.
                BillResponse = billResponse?.HasError ?? true
                    ? null
                    : billResponse.Data;
            }
        }

        /// <summary>
        /// Opens signature details for the attachment, marking the source as GEPS.
        /// </summary>
        private void DoShowSignatureDetailsCommand(GepsAttachmentDecor decor)
        {
            ShowViewModel<SignatureDetailsViewModel>(new { source = SignatureSource.Geps, id = decor.AttachmentId });
        }

        private void DoShowFaqCommand()
        {
            ShowViewModel<SupportQuestionDetailsViewModel>(new{code = HardFaqLinks.HowAppealFineOrViolation});
        }

        /// <summary>
        /// Opens the violation screen with the identifiers taken from the newest message; if they
        /// were never found, they are passed as null.
        /// </summary>
        private async void DoGoToViolationInfoCommand()
        {
            ShowViewModel<GepsGibddFineDetailsViewModel>(new { uin = _uinInfo, md5 = _md5, articleName = _articleName });
        }

        /// <summary>
        /// Acts as a toggle: a file not yet downloaded is fetched and attached, while one already
        /// downloaded has its data cleared. Both paths raise AttachDownloaded.
        /// </summary>
        private async void DoOpenFileCommand(GepsAttachmentDecor selectedAttach)
        {
            if (selectedAttach == null)
                return;

            if (!selectedAttach.HasBeenDownloaded)
            {
                // The indicator is hidden before the response is checked, so a failed check does
                // not leave it showing.
                ShowIndicator(StringResources.Loading);
                var response = await _gepsContentProvider.GetFile(selectedAttach.AttachmentId);
                HideIndicator();

                if (CheckServiceResponse(response))
                {
                    selectedAttach.Data = response.Data;
                    AttachDownloaded?.Invoke(null, selectedAttach);
                }
            }
            else
            {
                selectedAttach.Data = null;
                AttachDownloaded?.Invoke(null, selectedAttach);
            }


        }

        /// <summary>
        /// Does nothing when the bill response has no bill. The uin comes from the bill's own
        /// number when present and otherwise falls back to _uin, and the title falls back to the
        /// traffic-police string.
        /// </summary>
        private void DoPayCommand()
        {
            if (BillResponse.Bill != null)
            {
                ShowViewModel<BillViewModel>(new
                {
                    billSource = $"{PaymentConstants.SenderTypeCode}={PaymentConstants.SenderTypeCode_Geps}",
                    uin = BillResponse.Bill.BillNumber.HasValue() ? BillResponse.Bill.BillNumber : _uin,
                    billTitle = BillResponse.Bill.BillSource?.Value ?? StringResources.Gibdd,
                    showDiscountDateMessage = false
                });
            }
        }

        public ICommand ExpandMessageCommand
        {
            get
            {
                // Flips the tapped message's own IsExpanded flag. Each command is created on first
                // read and reused afterwards.
                return _expandMessageCommand = _expandMessageCommand ?? new MvxCommand<GepsMessageDecor>((GepsMessageDecor message) =>
                {
                    message.IsExpanded = !message.IsExpanded;
                });
            }
        }

        public ICommand GoToViolationInfoCommand
        {
            get
            {
                return _goToViolationInfoCommand = _goToViolationInfoCommand ?? new MvxCommand(DoGoToViolationInfoCommand);
            }
        }

        public ICommand ShowFaqAppealCommand
        {
            get
            {
                return _showFaqAppealCommand = _showFaqAppealCommand ?? new MvxCommand(DoShowFaqCommand);
            }
        }

        public ICommand ShowSignatureDetailsCommand
        {
            get { return _showSignatureDetailsCommand ?? (_showSignatureDetailsCommand = new MvxCommand<GepsAttachmentDecor>(DoShowSignatureDetailsCommand)); }
        }

        public ICommand OpenFileCommand
        {
            get { return _openFileCommand ?? (_openFileCommand = new MvxCommand<GepsAttachmentDecor>(DoOpenFileCommand)); }
        }

        public ICommand PayCommand
        {
            get { return _payCommand ?? (_payCommand = new MvxCommand(DoPayCommand)); }
        }

        /// <summary>
        /// Tries, in order, a portal id link, a serviceTargetExtId link, and then deeplink
        /// handling; each match that has a non-empty id returns before the next one is tried.
        /// </summary>
        public void ParseUrl(string urlString)
        {
            var servicesContainer = Mvx.Resolve<CatalogServicesContainer>();

            // The id may hold digits and slashes and may end in form or info, for example
            // "pririvan.ru/10001/" gives "10001" once the slashes are trimmed.
            var regBeta =
                @"^https?://((www|beta)\.)?pririvan\.ru/(?<betaId>[\d/]+)(form)?(info)?/?$";

            // Matches case-insensitively on the trimmed text, so leading and trailing spaces do
            // not prevent a match.
            var matchBeta = Regex.Match(urlString.Trim(), regBeta, RegexOptions.IgnoreCase);
            if (matchBeta.Success)
            {
                var betaId = matchBeta.Groups["betaId"].Value;
                if (betaId.HasValue())
                {
                    // The captured id can carry slashes, so for example "10002/" becomes "10002"
                    // before the switch.
                    betaId = betaId.Trim('/', ' ');
                    
                    switch (betaId)
                    {
                        // The three fixed ids open the debts screen with indicatorId 12 and a
                        // department name, and each reports its own metric label.
                        case "10001":
                        {
                            ReportMetricaEvent(MetrikaEvents.GepsMessageLinkClickedApp, "Debts_Gibdd");
                            ShowViewModel<DebtsViewModel>(new
                            {
                                indicatorId = 12,
                                departmentId = "Gibdd"
                            });

                            break;
                        }
                        case "10002":
                        {
                            ReportMetricaEvent(MetrikaEvents.GepsMessageLinkClickedApp, "Debts_Zendatra");
                            ShowViewModel<DebtsViewModel>(new
                            {
                                indicatorId = 12,
                                departmentId = "Zendatra"
                            });

                            break;
                        }
                        case "10003":
                        {
                            ReportMetricaEvent(MetrikaEvents.GepsMessageLinkClickedApp, "Debts_Fssp");
                            ShowViewModel<DebtsViewModel>(new
                            {
                                indicatorId = 12,
                                departmentId = "Fssp"
                            });

                            break;
                        }
                        // Any other id is looked up as a catalog service. If none is found, the
                        // user is asked whether to open the portal in the browser instead.
                        default:
                        {
                            var service = servicesContainer.GetServiceByEpguId(betaId);

                            if (service != null)
                            {
                                Navigator.Instance.NavigateService(service);
                            }
                            else
                            {
                                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                                {
                                    CancelText = StringResources.Cancel,
                                    Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                                    OkText = StringResources.GoTo,
                                    OnAction = ok =>
                                    {
                                        if (ok)
                                        {
                                            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
                                        }
                                    }
                                });
                            }

                            break;
                        }
                    }
                    return;
                }
            }

            // Accepts any prefix followed by serviceTargetExtId= and digits or hyphens, with an
            // optional trailing slash. For example, "…serviceTargetExtId=12-3/" gives "12-3".
            var regTarget =
                @"^.+serviceTargetExtId=(?<extId>[\d-]+)/?$";

            var matchTarget = Regex.Match(urlString.Trim(), regTarget, RegexOptions.IgnoreCase);
            if (matchTarget.Success)
            {
                var targetId = matchTarget.Groups["extId"].Value;
                if (targetId.HasValue())
                {
                    // This single hard-coded target id opens the same debts screen and reports the
                    // same metric as the first fixed id in the switch.
                    if (targetId == "10000581563")
                    {
                        ReportMetricaEvent(MetrikaEvents.GepsMessageLinkClickedApp, "Debts_Gibdd");
                        ShowViewModel<DebtsViewModel>(new
                        {
                            indicatorId = 12,
                            departmentId = "Gibdd"
                        });

                        return;
                    }
                    // Mirrors the default case above, but looks the service up by target id
                    // instead of portal id.
                    var service = servicesContainer.GetServiceByTargetId(targetId);

                    if (service != null)
                    {
                        Navigator.Instance.NavigateService(service);
                    }
                    else
                    {
                        Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig
                        {
                            CancelText = StringResources.Cancel,
                            Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                            OkText = StringResources.GoTo,
                            OnAction = ok =>
                            {
                                if (ok)
                                {
                                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
                                }
                            }
                        });
                    }
                    return;
                }
            }

            // Reaching this point means neither pattern matched, so the link is reported as a web
            // click before it is validated.
            ReportMetricaEvent(MetrikaEvents.GepsMessageLinkClickedWeb);
            if (!urlString.HasValue())
            {
                ShowAlert("Ссылка некорректна");
                return;
            }

            try
            {
                // The URL is stored in settings before CheckLink, which receives only this view
                // model's type; any exception from either step shows the same alert as an empty
                // link.
                Settings.DeeplinkUrl = urlString;
                Mvx.Resolve<IDeeplinkNavigationService>().CheckLink(typeof(GepsMessageDetailsViewModel));
            }
            catch
            {
                ShowAlert("Ссылка некорректна");
            }
        }
    }
}
