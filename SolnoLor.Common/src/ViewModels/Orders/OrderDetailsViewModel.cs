/*
 * Shows the details of one order and offers the actions available for it. Init stores the
 * navigation parameters. Activated calls LoadByFeedApi when _needToRefresh is set. LoadByFeedApi
 * fetches the feed item, wraps the order in OrderEntityViewModel and builds the decorated result
 * files, user documents and status list. It then takes the newest status out as LastStatus and
 * goes on to message visibility, payments and, for election orders, the mobile verification state.
 * Most computed properties read OrderDetails, LastStatus or OrderPayments, so those setters and
 * the end of each load raise change notifications for them. Commands are created lazily; several
 * set _needToRefresh so the next activation reloads, and file bodies reach the view through the
 * two events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.Messenger.Subscriptions;
using MvvmCross.Plugins.PictureChooser;
using MvvmCross.Plugins.WebBrowser;
using Newtonsoft.Json;
using Plugin.Clipboard;
using SolnoLor.Common.Component;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Orders;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using System;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OfflineServices;

namespace SolnoLor.Common.ViewModels.Orders
{
    /// <summary>
    /// Everything the view needs is exposed as bindable properties that raise change notifications.
    /// File contents are not bound; they are pushed to the view through FileBodyRetrieved and
    /// QrImage once downloaded.
    /// </summary>
    public class OrderDetailsViewModel : BusyCapableViewModel, IOrderFiles
    {
        private readonly IOrderContentProvider _orderContentProvider;
        private readonly IFeedContentProvider _feedContentProvider;
        private readonly IQuizContentProvider _quizContentProvider;
        private readonly ICatalogContentProvider _catalogContentProvider;
        /// <summary>
        /// Not injected and not readonly. CheckContactPhoneState and DoCancelOrderCommand resolve
        /// it from Mvx on demand and overwrite this field each time.
        /// </summary>
        private IProfileContentProvider _profileContentProvider;

        /// <summary>
        /// Raised for any file whose body has just been downloaded, except a QR file. It is also
        /// raised whenever a file that already has a cached Body is selected again, even if that
        /// file is the QR file.
        /// </summary>
        public event EventHandler<IFile> FileBodyRetrieved;
        /// <summary>
        /// Raised only right after the QR file's body is downloaded for the first time. Once the
        /// body is cached, selecting the QR file again goes through FileBodyRetrieved instead.
        /// </summary>
        public event EventHandler<IFile> QrImage;

        /// <summary>
        /// Starts true so the first activation loads. Activated clears it after a load. Commands
        /// that navigate to screens able to change the order (rejection, survey, interaction, SMS
        /// cancel confirmation, form service) set it back, so returning from them reloads.
        /// </summary>
        private bool _needToRefresh = true;
        private OrderStatusDecor _lastStatus;
        private OrderEntityViewModel _orderDetails;
        private List<OrderStatusDecor> _orderStatuses;
        private List<OrderResultFileDecor> _resultFiles;
        private OrderResultFileDecor _qrfile;
        private List<OrderResultFileDecor> _userDocuments;
        private bool _isFromService;
        private bool _sendMessageVisible;
        /// <summary>
        /// Copied from the feed item's UseAsDraftVisible on each load. When true, it suppresses
        /// both UseAsDraftVisible and the UseAsDraft result of OrderActionType.
        /// </summary>
        private bool _useAsDraftVisibleAddition;
        /// <summary>
        /// The raw HasQuiz flag from the feed item. IsRateVisible combines it with the last status
        /// and the election check.
        /// </summary>
        private bool _isRateVisible;
        /// <summary>
        /// Either given by Init or, when empty, filled from the loaded feed item's Id. Later
        /// navigation and the UpdateFeedItemMessage then carry it.
        /// </summary>
        private string _feedId;
        private long _orderId;
        /// <summary>
        /// The status shown in the list this screen was opened from. Any value of zero or below
        /// disables the comparison with the loaded status.
        /// </summary>
        private int _listStatus;
        /// <summary>
        /// Read only by ShowUnreadMessageCount. Besides the enum values, it also contains -1.
        /// </summary>
        private readonly int[] _termanatedStatusIds = { (int)OrderStatus.ServiceProvided, (int)OrderStatus.NotProvided , (int)OrderStatus.Cancelled, (int)OrderStatus.ServiceRefused, (int)OrderStatus.Viewed,  (int)OrderStatus.ServiceRefusedMfc, (int)OrderStatus.ViewedMfc, -1 };
        private readonly int[] _termanatedStatusIdShort = { (int)OrderStatus.ServiceProvided, (int)OrderStatus.NotProvided , (int)OrderStatus.Cancelled, (int)OrderStatus.ServiceRefused };
        /// <summary>
        /// Written only by CheckContactPhoneState, which runs for election orders. It stays false
        /// for all other orders and decides whether SMS cancellation may start.
        /// </summary>
        private bool _isVerifyMobile;
        /// <summary>
        /// Kept from ComputeSendMessageVisibility so the SMS cancel dialog can read the service's
        /// short title without fetching it again.
        /// </summary>
        private BaseServiceResponse<CatalogServiceDetails> _onlineServiceResponse;

        /// <summary>
        /// Each command field is created on the first read of its property and reused afterwards,
        /// so bindings always receive the same instance.
        /// </summary>
        private MvxCommand<OrderResultFileDecor> _downloadResultFileCommand;
        private MvxCommand<OrderResultFileDecor> _showOrderSignDetailsCommand;
        private MvxCommand _cancelOrderCommand;
        private MvxCommand _openOpenDepartmentCommand;
        private MvxCommand _openFrguCommand;
        private MvxCommand _openInteractionCommand;
        private MvxCommand _openOrderFormCommand;
        private MvxCommand _rateCommand;
        private MvxCommand _sendMailResultCommand;
        private MvxCommand _shareCommand;
        private MvxCommand _showFaqCommand;
        private MvxCommand _showFgisdoCommand;
        private MvxCommand _showStatusHistoryCommand;
        private MvxCommand _supportCommand;
        private MvxCommand _thirdPartyAcceptCommand;
        private MvxCommand _thirdPartyRejectCommand;
        private MvxCommand _createAppointmentCommand;
        private MvxCommand _openAppointmentCommand;
        private MvxCommand _findEqueueOnMapCommand;
        private MvxCommand _currentOrderActionCommand;
        private MvxCommand _lookQueueCommand;


        /// <summary>
        /// The providers come from dependency injection. Nothing is loaded here; loading waits for
        /// Activated.
        /// </summary>
        public OrderDetailsViewModel(IOrderContentProvider orderContentProvider,
            IFeedContentProvider feedContentProvider, IQuizContentProvider quizContentProvider, ICatalogContentProvider catalogContentProvider)
        {
            _orderContentProvider = orderContentProvider;
            _feedContentProvider = feedContentProvider;
            _quizContentProvider = quizContentProvider;
            _catalogContentProvider = catalogContentProvider;
        }

        /// <summary>
        /// Receives the navigation parameters by name and only stores them. An empty feedId makes
        /// LoadByFeedApi look the item up by order id instead. A positive listStatus turns on the
        /// stale-list check.
        /// </summary>
        public void Init(long orderId, bool isFromService, string feedId, int listStatus)
        {
            _orderId = orderId;
            _isFromService = isFromService;
            _feedId = feedId;
            _listStatus = listStatus;
        }

        /// <summary>
        /// Automatic activation metrics are off. LoadByFeedApi reports its own OrderDetails event
        /// once the order title is known.
        /// </summary>
        protected override bool AutoReportToMetricaOnActivated => false;

        /// <summary>
        /// This method is async void, so callers cannot await the load. Activated is passed to
        /// CheckHostReachability as a callback. The refresh flag is cleared only after the load
        /// finishes, so returning from a screen that did not set it shows the state already loaded.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();

            if (CheckHostReachability(Activated))
            {
                if (_needToRefresh)
                {
                    await LoadByFeedApi();
                    _needToRefresh = false;
                }
            }
        }

        /// <summary>
        /// Fetches the catalog description of the order's service by region code and
        /// PassportServieIdFull. It reads two named additional attributes, converted with
        /// ConvertToBoolean. A missing attribute list or missing attribute gives false. On an error
        /// response only UserMessageAllowed is reset; IsSmsConfirmCancell and EserviceOnline keep
        /// their previous values.
        /// </summary>
        private async Task ComputeSendMessageVisibility()
        {
            var serviceResponse =  await _catalogContentProvider.GetOnlineServiceNew(Settings.RegionEntry.Code, OrderDetails.PassportServieIdFull);
            // Stored even when it carries an error, because DoCancelOrderCommand reads it later
            // for the service title.
            _onlineServiceResponse = serviceResponse;

            if (serviceResponse.HasError == false)
            {
                // The null-conditional chain gives null when there are no attributes or no
                // attribute with this name, and the ?? below turns that into false.
                var userMessageAllowed = serviceResponse.Data.AdditionalAttributes?.FirstOrDefault(x => x.Name == "UserMessageAllowed")?.Value
                    .ConvertToBoolean();
                UserMessageAllowed = userMessageAllowed ?? false;

                IsSmsConfirmCancell = serviceResponse.Data.AdditionalAttributes?.FirstOrDefault(x => x.Name == "SMS_CANCEL_CONFIRM")?.Value
                    .ConvertToBoolean() ?? false;

                // EserviceOnline feeds UseAsDraftVisible and PrimaryAction. Its setter raises only
                // UseAsDraftVisible; PrimaryAction is raised at the end of LoadByFeedApi.
                EserviceOnline = serviceResponse.Data?.Description?.EserviceOnline ?? false;
            }
            else
            {
                UserMessageAllowed = false;
            }
            // The two branches differ only in the permission they combine with UserMessageAllowed.
            // For StateOrgCode "fms", BlockDisplayAllowed replaces SendMessageAllowed. In both
            // branches, existing interaction messages alone are enough. For example, no messages,
            // SendMessageAllowed true and the attribute missing gives false.
            if (OrderDetails?.StateOrgCode != "fms")
            {
                SendMessageVisible = OrderDetails.HasInteractionMessages ||
                                     (OrderDetails.SendMessageAllowed && UserMessageAllowed);
            }
            else
            {
                SendMessageVisible = OrderDetails != null &&
                                     (OrderDetails.HasInteractionMessages ||
                                      (OrderDetails.BlockDisplayAllowed && UserMessageAllowed));
            }
        }



        /// <summary>
        /// The single loader for this screen. It runs on activation, after accepting a third-party
        /// request and after cancelling. On success it rebuilds the order, files, statuses and
        /// message visibility. The indicator, DataLoaded, the trailing notifications and payment
        /// preparation run whether or not the response passed.
        /// </summary>
        private async Task LoadByFeedApi()
        {
            ShowIndicator(StringResources.Loading);
            BaseServiceResponse<FeedItemDetails> serviceResponse;
            // With a known feed id the item is fetched directly. Otherwise it is looked up as an
            // Order feed item by the order id, with two false flags.
            if (_feedId.HasValue())
            {
                serviceResponse = await _feedContentProvider.GetFeedItemDetails(_feedId);
            }
            else
            {
                serviceResponse = await _feedContentProvider.GetFeedItemDetails(FeedType.Order,
                    _orderId.ToString(), false, false);
            }

            // When the check fails, nothing below is rebuilt. The screen keeps whatever
            // OrderDetails and statuses it had before. Activated is passed as a callback together
            // with the order-specific message.
            if (CheckServiceResponse(serviceResponse, Activated, CommonStrings.ServiceNotAvailable_OrderDetails))
            {

                // A feed id is back-filled only when none was given, so a caller-supplied id is
                // never replaced.
                if (serviceResponse?.Data?.Id > 0 && _feedId.HasValue() == false)
                    _feedId = serviceResponse.Data.Id.ToString();

                if (serviceResponse?.Data != null)
                {
                    IsRateVisible = serviceResponse.Data.HasQuiz;
                    // Tells messenger subscribers which feed item was just opened, using the
                    // possibly back-filled id.
                    Mvx.Resolve<IMvxMessenger>().Publish(new UpdateFeedItemMessage(this, _feedId));
                    // Marks the feed list as stale when its status differs from the one just
                    // loaded. For example, a list status of 2 and a loaded status of 3 set
                    // NeedFeedUpdate.
                    if (_listStatus > 0)
                        if (serviceResponse.Data != null && (int)serviceResponse.Data.Status != _listStatus)
                            Settings.NeedFeedUpdate = true;
                    _useAsDraftVisibleAddition = serviceResponse.Data.Data.UseAsDraftVisible;
                    // This setter raises notifications for many dependents. LastStatus is not set
                    // yet, so the properties that also read it are raised again further down.
                    OrderDetails =
                        new OrderEntityViewModel(serviceResponse?.Data?.Detail?.Order);
                }

                // The QR link is wrapped as a decor marked IsQr, without a digital signature, and
                // downloaded at once. The download command is async void and not awaited, so its
                // body arrives later through the QrImage event.
                if (OrderDetails?.Entity?.QrLink?.Link != null)
                {
                    QRFile = new OrderResultFileDecor(OrderDetails?.Entity?.QrLink) { IsQr = true, HasDigitalSignature = false };
                    DoDownloadResultFileCommand(QRFile);
                }
                // Response files are marked IsOut. A missing list becomes an empty list, so the
                // Any and foreach below need no null checks.
                ResultFiles = OrderDetails?.Entity?.OrderResponseFiles
                    ?.Select(x => new OrderResultFileDecor(x) { IsOut = true }).ToList() ??
                    new List<OrderResultFileDecor>();

                // Each result file's signature button is wired to this view model's signature
                // command, since the decor has no command of its own.
                foreach (var file in ResultFiles)
                {
                    file.GotoSignatureCommand = ShowOrderSignDetailsCommand;
                }
                UserDocuments = OrderDetails?.Entity?.OrderAttachmentFiles?.Select(x => new OrderResultFileDecor(x)).ToList() ??
                    new List<OrderResultFileDecor>();
                foreach (var file in UserDocuments)
                {
                    file.GotoSignatureCommand = ShowOrderSignDetailsCommand;
                }
                // Each history entry gets DownloadResultFileCommand, so tapping a file inside a
                // status downloads it through the same path as the result list.
                OrderStatuses = OrderDetails?.Entity?.Statuses.Select(x =>
                new OrderStatusDecor(x)
                {
                    SelectFileCommand = DownloadResultFileCommand,
                    StateStructureName = OrderDetails?.StateStructureName
                }).ToList();
                // Info messages are shown as extra statuses with StatusId fixed at 100. If one of
                // them ends up newest, every status-id check on LastStatus sees 100.
                if (OrderDetails?.Entity?.InfoMessages != null)
                {
                    var statuses = OrderDetails.Entity?.InfoMessages?
                        .Select(x =>
                            new OrderStatusDecor(x)
                            {
                                StatusId = 100,
                                SelectFileCommand = DownloadResultFileCommand,
                                StateStructureName = OrderDetails.StateStructureName
                            }).ToList();
                    foreach (var status in statuses)
                    {
                        OrderStatuses?.Add(status);
                    }
                }
                if (OrderStatuses != null)
                {
                    // A status gets the result files whose Id starts with the status Id as text.
                    // Matching is by string prefix, so status 12 also takes a file whose Id begins
                    // with "123". A status with no matching files keeps its previous OutFiles.
                    foreach (var orderStatus in OrderStatuses)
                    {
                        if (ResultFiles.Any(x => x.Id.StartsWith(orderStatus.Id.ToString())))
                            orderStatus.OutFiles =
                                    ResultFiles
                                        .Where(x => x.Id.StartsWith(orderStatus.Id.ToString()))
                                        .ToList();
                    }

                    // Sorts newest first, so element 0 becomes LastStatus. Entries without a date
                    // are pushed toward the end; for example, a day-5 entry sorts before a day-1
                    // entry, and both come before an undated one.
                    OrderStatuses.Sort((x, y) =>
                    {
                        if (!x.Date.HasValue && !y.Entity.Date.HasValue) { return 0; }
                        if (!y.Entity.Date.HasValue) { return -1; }
                        if (!x.Date.HasValue) { return 1; }
                        return y.Date.Value.CompareTo(x.Date.Value);
                    });
                    // ParentDetails is set before the assignment because the LastStatus setter
                    // immediately raises properties that read the status. An empty list leaves
                    // LastStatus at its previous value.
                    if (OrderStatuses.Any())
                    {
                        var status = OrderStatuses?.FirstOrDefault();
                        status.ParentDetails = OrderDetails;
                        LastStatus = status;
                    }

                    // Runs only when a status list exists, and after LastStatus is set, so the
                    // SendMessageVisible logic sees the current OrderDetails.
                    await ComputeSendMessageVisibility();

                    // Removes the newest status from the history list so it appears only in the
                    // LastStatus block. Removal uses Equals, so any equal entry is dropped too.
                    OrderStatuses = OrderStatuses.Where(x => !x.Equals(LastStatus)).ToList();
                }

                // The event carries the order title. Third-party orders get their own parameter
                // name instead of "parameter".
                ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderDetails, OrderDetails.Title,
                    OrderDetails.IsThirdPartyOrder ? MetrikaEvents.Params.ThirdPartyOrderParamName : "parameter");
            }

            HideIndicator();
            DataLoaded();
            // PrimaryAction and the rating are raised here because they also depend on LastStatus
            // and EserviceOnline, which are set after OrderDetails.
            RaisePropertyChanged(() => PrimaryAction);
            RaisePropertyChanged(() => IsRateAvailable);
            RaisePropertyChanged(() => RateButtonText);
            RaisePropertyChanged(() => HasQueue);
            // Payments are prepared after LastStatus is set because BottomPrimaryAction, which
            // PrepareOrderPayments raises, reads LastStatus.StatusId.
            await PrepareOrderPayments();
            // Only election orders need the mobile verification state, because only they can take
            // the SMS cancellation path.
            if (IsElection)
            {
                await CheckContactPhoneState();
            }
        }

        /// <summary>
        /// Fetches the profile contacts for Settings.ValnozoOid and looks for a mobile contact. The
        /// phone counts as verified only when that contact's Verifed text lowercases to "verified".
        /// No mobile contact gives false. An error response leaves the previous value.
        /// </summary>
        private async Task CheckContactPhoneState()
        {
            _profileContentProvider = Mvx.Resolve<IProfileContentProvider>();
            var profileResponse = await _profileContentProvider.GetContactsData(Settings.ValnozoOid);
            if (profileResponse.HasError == false)
            {
                if (
                    profileResponse?.Data?.Elements?.Any(x => x.ContactType == PersonalContactType.Mobile) ??
                    false)
                {
                    var mobile = profileResponse?.Data?.Elements?.Find(x => x.ContactType == PersonalContactType.Mobile);
                    _isVerifyMobile = mobile.Verifed.ToLower().Equals("verified");
                }
                else
                {
                    _isVerifyMobile = false;
                }
            }
        }

        /// <summary>
        /// Loads each payment's info one after another and decides per payment whether to show its
        /// paid button. It then collapses payments sharing a fee issue type into one entry.
        /// Visibility is set true before loading so a loading state can show, and is recomputed
        /// from the final list.
        /// </summary>
        private async Task PrepareOrderPayments()
        {
            if (OrderDetails?.OrderPayments != null
                && OrderDetails.OrderPayments.Any())
            {
                IsOrderPaymentsLoading = true;
                IsOrderPaymentsVisible = true;
                var payments = OrderDetails.OrderPayments
                    .Select(x => new OrderPaymentDecor(x, OrderDetails, _orderId)).ToList();

                foreach (var payment in payments)
                {
                    await payment.LoadPaymentInfo();
                }

                foreach (var payment in payments)
                {
                    // A payment shows its paid button only when it has a bill and the number of
                    // plain bills (FeeIssueType None) is not exactly 1. For example, two plain
                    // bills show both buttons, while a single plain bill shows none;
                    // BottomPrimaryAction offers that single bill instead.
                    payment.IsPaidButtonVisible = payments.Count(x => x.Bill != null && x.FeeIssueType == FeeIssueType.None) != 1
                        && payment.Bill != null;
                }

                // Counts every payment that has a bill, a payment record or a fee issue type. This
                // count drives DutyInfoHeader.
                PaymentsCount = payments
                    .Count(x => x.Bill != null || x.Payment != null || x.FeeIssueType != FeeIssueType.None);

                // Each plain payment gets its own key from the counter (100, 101, ...), so plain
                // payments never merge. Payments sharing a non-None fee issue type share one key.
                // Keys are taken lazily while ToList enumerates, after bills were sorted before
                // fee-issue entries.
                int i = 100;
                var result = payments.Where(x => x.Bill != null || x.Payment != null || x.FeeIssueType != FeeIssueType.None)
                    .OrderByDescending(x => (x.Bill != null))
                    .ThenByDescending(y => y.FeeIssueType != FeeIssueType.None)
                    .GroupBy(z => z.FeeIssueType == FeeIssueType.None ? i++ : (int)z.FeeIssueType)
                    .Select(x =>
                    {

                        // Only the first payment of a group is kept, and its entity's description
                        // is overwritten with all descriptions of the group joined by ", ". For
                        // example, B and C with the same fee type become B with "descB, descC".
                        x.FirstOrDefault().OrderPaymentEntity.Description =
                            string.Join(", ", x.Select(payment => payment.OrderPaymentEntity.Description));
                        return x.FirstOrDefault();
                    }).ToList();

                IsOrderPaymentsLoading = false;

                if (result.Any())
                {
                    // IsLast marks the final entry so the view can treat it differently. An empty
                    // result marks nothing.
                    result.Last().IsLast = true;
                }

                OrderPayments = result;

                // Turns false when every payment was filtered out, even though the order has
                // payments.
                IsOrderPaymentsVisible = OrderPayments?.Any() ?? false;
            }
            else
            {
                IsOrderPaymentsVisible = false;
            }
            // These three properties read OrderPayments or the visibility set here. No setter
            // raises them, so they are raised here.
            RaisePropertyChanged(() => BottomPrimaryAction);
            RaisePropertyChanged(() => PrimaryOrderPayment);
            RaisePropertyChanged(() => IsAvaliableActionVisible);
        }

        public bool IsOrderPaymentsVisible
        {
            get { return _isOrderPaymentsVisible; }
            set
            {
                _isOrderPaymentsVisible = value;
                RaisePropertyChanged(() => IsOrderPaymentsVisible);
            }
        }

        public int PaymentsCount
        {
            get { return _paymentsCount; }
            private set
            {
                _paymentsCount = value;
                RaisePropertyChanged(() => PaymentsCount);
                RaisePropertyChanged(() => DutyInfoHeader);
            }
        }

        /// <summary>
        /// iOS, or exactly one counted payment, uses DutiesInfoHeader as it is. Any other case uses
        /// DutyInfoHeader in upper case.
        /// </summary>
        public string DutyInfoHeader
        {
            get
            {
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.iOS || PaymentsCount == 1)
                {
                    return StringResources.DutiesInfoHeader;
                }
                return StringResources.DutyInfoHeader.ToUpper();
            }
        }

        /// <summary>
        /// The incoming parameter is ignored. The base command always receives an OrderDetails
        /// route carrying this order id.
        /// </summary>
        protected override void DoHeadsetCommand(string parameter)
            => base.DoHeadsetCommand($"OrderDetails?orderId={_orderId}");

        #region quick actions

        public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }
        public ICommand SendMailResultCommand
        {
            get
            {
                _sendMailResultCommand = _sendMailResultCommand ?? new MvxCommand(DoSendMailResultCommand);
                return _sendMailResultCommand;
            }
        }
        public ICommand ShowStatusHistoryCommand
        {
            get
            {
                _showStatusHistoryCommand = _showStatusHistoryCommand ?? new MvxCommand(DoShowStatusHistoryCommand);
                return _showStatusHistoryCommand;
            }
        }
        public ICommand CurrentOrderActionCommand
        {
            get
            {
                _currentOrderActionCommand = _currentOrderActionCommand ?? new MvxCommand(DoCurrentOrderActionCommand);
                return _currentOrderActionCommand;
            }
        }

        /// <summary>
        /// Geocodes the last invitation's address and, for the first point found, opens the map
        /// with that point serialized as a one-element JSON list. When geocoding finds nothing, a
        /// dialog offers to copy the address instead. Nothing happens when the order has no
        /// invitation address.
        /// </summary>
        private async void DoFindEqueueOnMapCommand()
        {
            if (OrderDetails?.LastInvitation?.Address.HasValue() == true)
            {

                ShowIndicator();

                var coordinates = await Mvx.Resolve<IMapComponent>().GetCoordinatesFromAddressString(OrderDetails.LastInvitation.Address);
                HideIndicator();
                var locationPoint = coordinates.FirstOrDefault();
                if (locationPoint != null)
                {
                    var coordinatesStr = SerializeHelper.SerializeToJson(new List<MvxCoordinates>() { locationPoint });
                    ShowViewModel<MapPointsViewModel>(new { serializedCoords = coordinatesStr });
                }
                else
                {
                    Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
                    {
                        Message = StringResources.AdressGeocodeFailed,
                        CancelText = StringResources.Copy,
                        OkText = StringResources.Close,
                        OnAction = c =>
                        {
                        // The Copy button is configured as the cancel button, so a false result
                        // means the user chose Copy.
                        if (!c)
                            CrossClipboard.Current.SetText(OrderDetails.LastInvitation.Address);
                    }
                    });
                }
            }
        }
        public ICommand RateCommand
        {
            get
            {
                _rateCommand = _rateCommand ?? new MvxCommand(DoRateCommand);
                return _rateCommand;
            }
        }
        public ICommand DownloadResultFileCommand
        {
            get
            {
                _downloadResultFileCommand = _downloadResultFileCommand ?? new MvxCommand<OrderResultFileDecor>(DoDownloadResultFileCommand);
                return _downloadResultFileCommand;
            }
        }

        public ICommand OpenInteractionCommand
        {
            get
            {
                _openInteractionCommand = _openInteractionCommand ?? new MvxCommand(DoOpenInteractionCommand);
                return _openInteractionCommand;
            }
        }

        public ICommand OpenFrguCommand
        {
            get
            {
                _openFrguCommand = _openFrguCommand ?? new MvxCommand(DoOpenFrguCommand);
                return _openFrguCommand;
            }
        }

        public ICommand OpenDepartmentCommand
        {
            get
            {
                _openOpenDepartmentCommand = _openOpenDepartmentCommand ?? new MvxCommand(DoOpenDepartmentCommand);
                return _openOpenDepartmentCommand;
            }
        }

        public ICommand CancelOrderCommand
        {
            get
            {
                _cancelOrderCommand = _cancelOrderCommand ?? new MvxCommand(DoCancelOrderCommand);
                return _cancelOrderCommand;
            }
        }

        public ICommand ShareCommand
        {
            get
            {
                _shareCommand = _shareCommand ?? new MvxCommand(DoShareCommand);
                return _shareCommand;
            }
        }

        public ICommand ThirdPartyRejectCommand
        {
            get
            {
                _thirdPartyRejectCommand = _thirdPartyRejectCommand ??
                    new MvxCommand(DoThirdPartyRejectCommand);
                return _thirdPartyRejectCommand;
            }

        }

        public ICommand ThirdPartyAcceptCommand
        {
            get
            {
                _thirdPartyAcceptCommand = _thirdPartyAcceptCommand ??
                    new MvxCommand(DoThirdPartyAcceptCommand);
                return _thirdPartyAcceptCommand;
            }

        }

        public ICommand ShowOrderSignDetailsCommand
        {
            get
            {
                _showOrderSignDetailsCommand = _showOrderSignDetailsCommand ?? new MvxCommand<OrderResultFileDecor>(DoShowOrderSignDetailsCommand);
                return _showOrderSignDetailsCommand;
            }
        }

        public ICommand ShowFaqCommand
        {
            get
            {
                _showFaqCommand = _showFaqCommand ?? new MvxCommand(DoShowFaqCommand);
                return _showFaqCommand;
            }
        }

        public ICommand ShowFgisdoCommand
        {
            get
            {
                _showFgisdoCommand = _showFgisdoCommand ?? new MvxCommand(DoShowFgisdoCommand);
                return _showFgisdoCommand;
            }
        }

        public ICommand CreateAppointmentCommand
        {
            get
            {
                _createAppointmentCommand = _createAppointmentCommand ?? new MvxCommand(DoCreateAppointmentCommand);
                return _createAppointmentCommand;
            }
        }

        public ICommand OpenAppointmentCommand
        {
            get
            {
                _openAppointmentCommand = _openAppointmentCommand ??
                    new MvxCommand(DoOpenAppointmentCommand);
                return _openAppointmentCommand;
            }

        }

        public ICommand FindEqueueOnMapCommand
        {
            get
            {
                _findEqueueOnMapCommand = _findEqueueOnMapCommand ??
                                          new MvxCommand(DoFindEqueueOnMapCommand);
                return _findEqueueOnMapCommand;
            }

        }

        public ICommand LookQueueCommand
        {
            get
            {
                _lookQueueCommand = _lookQueueCommand ?? new MvxCommand(DoLookQueueCommand);
                return _lookQueueCommand;
            }
        }

        #endregion
        public ICommand OpenOrderFormCommand
        {
            get
            {
                _openOrderFormCommand = _openOrderFormCommand ?? new MvxCommand(DoOpenOrderFormCommand);
                return _openOrderFormCommand;
            }
        }
        /// <summary>
        /// False whenever OrderDetails is not loaded yet.
        /// </summary>
        public bool Gisdo => OrderDetails?.Gisdo ?? false;

        /// <summary>
        /// The source argument is ignored. The support route always identifies this order by
        /// OrderDetails.OrderId, so OrderDetails must be loaded.
        /// </summary>
        protected override void DoWriteToSupportCommand(string source)
        {
            base.DoWriteToSupportCommand($"OrderDetails?id={OrderDetails.OrderId}");
        }

        private void DoShowFaqCommand()
        {
            ReportMetricaEvent(MetrikaEvents.FgisDoPanel, MetrikaEvents.Params.OrderDetail, MetrikaEvents.Params.HelpButton);
            ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.FgisDo });
        }

        /// <summary>
        /// The signature screen is identified by the order source, this order's id and the file's
        /// link.
        /// </summary>
        private void DoShowOrderSignDetailsCommand(OrderResultFileDecor decor)
        {
            ShowViewModel<SignatureDetailsViewModel>(new { source = SignatureSource.Order, id = _orderId, link = decor.Link });
        }

        private void DoOpenAppointmentCommand()
        {
            if (OrderDetails?.Entity?.LastInvitation != null)
            {
                // Passes this view model's type name as className alongside the invitation code.
                ShowViewModel<AppointmentDetailsViewModel>(new { code = OrderDetails.Entity.LastInvitation.Code, className = GetType().Name });
            }
        }

        /// <summary>
        /// Edit and Continue both open the order form and differ only in the metric reported. Every
        /// other value, including None, creates a draft from this order as a template.
        /// </summary>
        private void DoCurrentOrderActionCommand()
        {
            switch (OrderActionType)
            {
                case OrderActionType.Edit:
                    ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderDetailsEdit);
                    DoOpenOrderFormCommand();
                    break;
                case OrderActionType.Continue:
                    ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderDetailsAdd);
                    DoOpenOrderFormCommand();
                    break;
                case OrderActionType.UseAsDraft:
                default:
                    DoCreateDraftFromTemplateCommand();
                    break;
            }
        }

        /// <summary>
        /// Tries to open the booking form inside the app. The regex takes the "digits/digits"
        /// segment before "/booking", so ".../123/45/booking?x=1" yields "123/45". The text after
        /// the first "?" becomes service fields, serialized to JSON as eqFields. When the pattern
        /// fails or the catalog lacks the service, the URL opens in the browser with auth
        /// parameters added.
        /// </summary>
        private void DoCreateAppointmentCommand()
        {
            if (OrderDetails?.Entity?.InviteToEqueueUrl.HasValue() == true)
            {
                ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderDetailsInviteToEqueue, GetType().Name.Replace("ViewModel", ""), MetrikaEvents.Params.Referer);
                ReportMetricaEvent(MetrikaEvents.Params.WebFormServiceQueue, GetType().Name.Replace("ViewModel", ""), MetrikaEvents.Params.Referer);
                var match = Regex.Match(OrderDetails.Entity.InviteToEqueueUrl, @"/(?<epguId>\d+/\d+)/booking");
                if (match.Success)
                {
                    var epguId = match.Groups["epguId"].Value;
                    var service = Mvx.Resolve<CatalogServicesContainer>().GetServiceByEpguId(epguId);
                    if (service != null)
                    {
                        var serviceFields = new Dictionary<string, string>();
                        if (OrderDetails.Entity.InviteToEqueueUrl.Contains("?"))
                        {
                            // The query string is everything after the first "?". A URL ending in
                            // "?" has no second element after the split, so the HasValue check
                            // only guards empty text.
                            var queryString = OrderDetails.Entity.InviteToEqueueUrl.Split(new[] { "?" }, StringSplitOptions.RemoveEmptyEntries)[1];
                            if (queryString.HasValue())
                            {
                                serviceFields = HttpUtility.ParseQueryString(queryString);
                            }
                        }
                        var serviceFieldsString = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(serviceFields);
                        ShowViewModel<WebFormServiceViewModel>(new
                        {
                            serviceId = service.EpguId,
                            passport = service.Passport.EpguId,
                            onlineService = true,
                            online = true,
                            eqFields = serviceFieldsString
                        });
                    }
                    else
                    {
                        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.GetAuthStringParams(OrderDetails.Entity.InviteToEqueueUrl));
                    }
                }
                else
                {
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.GetAuthStringParams(OrderDetails.Entity.InviteToEqueueUrl));
                }
            }
        }

        /// <summary>
        /// Opens the web page only when the order has a date. The order date is formatted as
        /// yyyy.MM.dd, and the region code, ReestId and order id are written into the query exactly
        /// as shown.
        /// </summary>
        private void DoShowFgisdoCommand()
        {
            ReportMetricaEvent(MetrikaEvents.FgisDoPanel, MetrikaEvents.Params.OrderDetail, MetrikaEvents.Params.FgisDoButton);
            if (_orderDetails.OrderDate != null)
            {
                var currentDate = _orderDetails.OrderDate.Value;
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage($"{RequestUrls.FgisdoUrl}appeals/new/?userSelectedRegion={Settings.RegionEntry.Code}&service={OrderDetails.ReestId}&ordedID={_orderId}&orderDate={currentDate:yyyy.MM.dd}");
            }
        }

        /// <summary>
        /// Builds a back-navigation hint listing the view model types and hands it to the presenter
        /// through ChangePresentation. WebFormServiceViewModel joins the list only when this screen
        /// was not opened from a service.
        /// </summary>
        protected override void DoGoBackCommand()
        {
            var hint = new BackNavigationHint
            {
                ViewModelTypes = new List<Type>
                {
                    typeof (ServicesViewModel),
                    typeof (OnlineServicesCatalogViewModel),
                    typeof (FeedViewModel),

                }
            };
            if (!_isFromService)
            {
                hint.ViewModelTypes?.Add(typeof(WebFormServiceViewModel));
            }
            ChangePresentation(hint);
        }

       

        /// <summary>
        /// The IsBusy check stops a second tap while a request runs. The accept request uses the
        /// third-party request id as text, and a successful response reloads the whole screen.
        /// LoadByFeedApi shows and hides its own indicator before the final HideIndicator here.
        /// </summary>
        private async void DoThirdPartyAcceptCommand()
        {
            if (IsBusy)
                return;
            ShowIndicator();
            ReportMetricaEvent(MetrikaEvents.ThirdPartyOrderAccept, OrderDetails.Title, "parameter");
            var requestId = OrderDetails?.ThirdPartyRequestInfo?.Id;
            if (requestId != null)
            {
                var response = await _orderContentProvider.ThirdPartyAccept(requestId.ToString());
                if (CheckServiceResponse(response))
                {
                    await LoadByFeedApi();
                }
            }

            HideIndicator();
        }

        /// <summary>
        /// Only navigates; the rejection itself happens on the next screen. _needToRefresh is set
        /// first so the order reloads on return. Without an order, organisation name or request id,
        /// nothing opens, though the indicator still flashes.
        /// </summary>
        private void DoThirdPartyRejectCommand()
        {
            if (IsBusy)
                return;
            ShowIndicator();
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderDetailsReject);
            var orgName = OrderDetails?.ThirdPartyRequestInfo?.OrgName;
            var requestId = OrderDetails?.ThirdPartyRequestInfo?.Id;
            if (OrderDetails != null && orgName != null && requestId != null)
            {
                _needToRefresh = true;
                ShowViewModel<ThirdPartyOrderRejectionViewModel>(new
                {
                    serviceName = OrderDetails.Title,
                    thirdPartyOrgName = orgName,
                    requestTpInfoId = requestId
                });
            }

            HideIndicator();
        }

        /// <summary>
        /// Two paths. Election orders with the SMS_CANCEL_CONFIRM attribute build a withdrawal
        /// statement from the user's name, passport data, order number and date, and the service
        /// short title; confirming starts the SMS confirmation flow. All other orders get a yes/no
        /// dialog, and yes sends CancelOrder with a fixed reason and reloads on success.
        /// </summary>
        private async void DoCancelOrderCommand()
        {

            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionCancel);

            if (IsElection && IsSmsConfirmCancell)
            {
                _profileContentProvider = Mvx.Resolve<IProfileContentProvider>();
                var userData = await _profileContentProvider.GetUserData();
                // The statement is built only when the passport document's IsPassportData is a
                // string. A null value, or no passport document, means no dialog appears at all.
                if (userData?.Data?.Items?.Docs?.FirstOrDefault(x => x.Type == DocumentType.Passport)?.IsPassportData
                    is string passport)
                {
                    var customerName = userData.Data.FormattedName;
                    var customerOrderId = OrderDetails?.Entity?.OrderId;
                    // The order date is written as dd.MM.yyyy into the statement text.
                    var customerOrderDateString =
                        OrderDetails?.Entity?.OrderDate.ToString("dd.MM.yyyy");
                    var customerServiceName = _onlineServiceResponse.Data.Passport.ShortTitle;
                    var messageText =
                        $"Я, {customerName} (паспорт {passport}), прошу отозвать ранее поданное заявление №{customerOrderId} " +
                        $"от {customerOrderDateString} по услуге \"{customerServiceName}\"";
                    Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
                    {
                        Title = "Отзыв заявления",
                        CancelText = StringResources.ToCancel,
                        Message = messageText,
                        OkText = StringResources.Accept,
                        OnAction = c =>
                        {
                            if (c)
                            {
                                DoCancelOrderSMSConfirmationCommand();
                            }
                        }
                    });
                }
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
                {
                    CancelText = StringResources.No,
                    Message = OrderDetails?.Entity?.OrderType?.ToLower() == "election"?StringResources.OrderDetails_CancelConfirmElection: StringResources.OrderDetails_CancelConfirm,
                    OkText = StringResources.Yes,
                    OnAction = async c =>
                    {
                        if (c)
                        {
                            ShowIndicator();
                            var response = (await _orderContentProvider.CancelOrder(_orderId, StringResources.OrderDetails_CancelReason));
                            HideIndicator();
                            if (CheckServiceResponse(response))
                            {
                                await LoadByFeedApi();
                            }
                        }
                    }
                });
            }
        }

        private bool _isOrderPaymentsLoading;
        private bool _isOrderPaymentsVisible;
        private int _paymentsCount;
        private List<OrderPaymentDecor> _orderPayments;

        /// <summary>
        /// Requires the verified mobile found by CheckContactPhoneState; otherwise an alert asks
        /// the user to confirm the phone in the profile first. The response Data holds
        /// milliseconds. Error code "429" converts it to whole seconds for a retry message; for
        /// example, 90500 shows 90. On success, the milliseconds are passed on to the confirmation
        /// screen.
        /// </summary>
        private async void DoCancelOrderSMSConfirmationCommand()
        {
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionCancel);
            if (_isVerifyMobile)
            {
                ShowIndicator();
                var response = await _orderContentProvider.CancelOrderSMS(_orderId);
                HideIndicator();
                
                if (response?.Error?.Code == "429")
                {
                    int seconndsTimer = response.Data / 1000;
                    Mvx.Resolve<IUserDialogs>().Alert($"Превышено количество попыток отправки кода. Вы сможете запросить новый код через {seconndsTimer} секунд");
                }
                else if (CheckServiceResponse(response))
                {
                    _needToRefresh = true;
                    ShowViewModel<OrderСonfirmationСancelViewModel>(new
                    {
                        phoneNumber = Settings.UserPhoneNumber,
                        orderId = _orderId,
                        milliseconds = response.Data
                    });
                }
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Alert(
                    "Для отзыва заявления вам будет необходимо ввести код подтверждения. Подтвердите номер мобильного телефона в вашем профиле и вернитесь к отзыву заявления.",
                    null, StringResources.OK);
            }

        }

        /// <summary>
        /// Creates a new draft from this order, with "-" as the second argument. It then opens the
        /// form for the created order by its target id, eservice id and new order id. A failed
        /// response shows an alert that the draft could not be created. The IsBusy check stops
        /// repeated taps.
        /// </summary>
        private async void DoCreateDraftFromTemplateCommand()
        {
            if (IsBusy)
                return;
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionCreateDraft);
            ShowIndicator();
            var createDraftResponse = await _orderContentProvider.CreateDraftFromTemplate(_orderId, "-");
            if (CheckServiceResponse(createDraftResponse))
            {
                await CheckFormServiceAvailable(createDraftResponse.Data.TargetId, createDraftResponse.Data.EserviceId, createDraftResponse.Data.CreatedOrderId);
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Alert("Не удалось создать черновик.");
            }
            HideIndicator();
        }
      
        /// <summary>
        /// Loads the catalog and finds the service by the given target id. If found, it marks the
        /// screen for refresh and opens the form with the order id. A third-party request id adds
        /// tpId and feedId. If not found, it offers to open the portal in the browser and returns
        /// false.
        /// </summary>
        private async Task<bool> CheckFormServiceAvailable(string reestrId, string formMnemonic, string orderId)
        {
            var catalogServicesContainer = Mvx.Resolve<CatalogServicesContainer>();
            await catalogServicesContainer.LoadCatalog();
            var service = catalogServicesContainer.GetServiceByTargetId(reestrId);
            if (service != null)
            {
                // A missing third-party request gives null here, which routes to the branch that
                // passes only the order id.
                var tpId = OrderDetails?.ThirdPartyRequestInfo?.Id.ToString();
                _needToRefresh = true;
                if (!string.IsNullOrEmpty(tpId))
                {
                    await Navigator.Instance.NavigateService(service,
                    new Dictionary<string, string>
                    {
                        {"orderId", orderId},
                        {"tpId", tpId},
                        {"feedId", _feedId}
                    });
                }
                else
                {
                    Navigator.Instance.NavigateService(service, new Dictionary<string, string>
                    {
                        {"orderId", orderId}
                    });
                }
                return true;
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
                {
                    CancelText = StringResources.Cancel,
                    Message = StringResources.OnlineServices_ServiceNonAvailableOnMobile,
                    OkText = StringResources.GoTo,
                    OnAction = (c) =>
                    {
                        if (c)
                            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.BetaPortalUrl);
                    }
                });
                return false;
            }
        }
      

        private void DoSupportCommand()
        {
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionSupport);
            ShowViewModel<SupportContactsViewModel>();
        }

        /// <summary>
        /// Navigation needs a loaded order with a StateStructureId. The subservice is addressed as
        /// "ReestId_EserviceId" plus the full passport id. The metric is reported even when nothing
        /// opens.
        /// </summary>
        private void DoOpenFrguCommand()
        {
            if (OrderDetails != null)
            {
                if (!string.IsNullOrEmpty(OrderDetails?.Entity?.StateStructureId))
                {
                    ShowViewModel<CatalogSubserviceViewModel>(
                        new
                        {
                            reestId = $"{OrderDetails.ReestId}_{OrderDetails.EserviceId}",
                            epguId = OrderDetails.PassportServieIdFull
                        });
                }
            }
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionFrgu);
        }

        /// <summary>
        /// Passes the whole order entity as JSON, so the history screen has it without loading the
        /// order again.
        /// </summary>
        private void DoShowStatusHistoryCommand()
        {
            if (OrderDetails?.Entity != null)
            {
                ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionHistory);
                ShowViewModel<OrderDetailsHistoryViewModel>(new
                {
                    orderId = _orderId,
                    serializedOrderFeedDetails = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(OrderDetails.Entity)
                });
            }
        }

        /// <summary>
        /// Joins every non-empty result file link with "|"; links "a", "" and "b" give "a|b". The
        /// current status history id goes along with the links and the order id.
        /// </summary>
        private void DoSendMailResultCommand()
        {
            var builder = new StringBuilder("");
            var first = true;

            foreach (var file in ResultFiles)
            {
                if (!string.IsNullOrEmpty(file.Link))
                {
                    if (!first)
                        builder.Append("|");
                    else
                        first = false;
                    builder.Append(file.Link);
                }
            }
            ReportMetricaEvent(MetrikaEvents.OrderActionMailResultsSuccess);
            ShowViewModel<OrderMailResultViewModel>(new
            {
                orderId = _orderId,
                statusHistoryId = _orderDetails.CurrentStatusHistoryId,
                links = builder.ToString()
            });
        }

        /// <summary>
        /// A file without a body is downloaded once and its body cached on the decor, so later taps
        /// skip the network. A file Id that already starts with the order id is used as it is;
        /// otherwise it becomes "{orderId}/history/{Id}", e.g. 555 and "abc" give
        /// "555/history/abc". A failed download raises no event, and a null file is ignored.
        /// </summary>
        private async void DoDownloadResultFileCommand(OrderResultFileDecor selectedFile)
        {
            if (selectedFile != null && selectedFile.Body == null)
            {
                var id = selectedFile.Id.StartsWith(_orderId.ToString()) ? selectedFile.Id : $"{_orderId}/history/{selectedFile.Id}";

                var serviceResponse = await _orderContentProvider.GetFile(id);
                if (CheckServiceResponse(serviceResponse) && serviceResponse.Data != null)
                {
                    selectedFile.Body = serviceResponse.Data;

                    if (selectedFile.IsQr)
                    {
                        RaiseQrImageEvent(selectedFile);
                    }
                    else
                    {
                        RaiseFileBodyRetrievedEvent(selectedFile);
                    }
                }
            }
            else if (selectedFile != null && selectedFile.Body != null)
            {
                RaiseFileBodyRetrievedEvent(selectedFile);
            }
        }

        /// <summary>
        /// The survey opens only for a real order id and when MkguDeliveryId has no value. The
        /// refresh flag is set so the rating state reloads on return.
        /// </summary>
        private void DoRateCommand()
        {
            if (OrderDetails.OrderId != 0 && !OrderDetails.MkguDeliveryId.HasValue)
            {
                ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionRate);
                _needToRefresh = true;
                if (OrderDetails != null)
                {
                    ShowViewModel<SurveyViewModel>(new
                    {
                        orderId = _orderId,
                        reestId = $"{OrderDetails.ReestId}_{OrderDetails.EserviceId}",
                        epguId = OrderDetails.PassportServieIdFull
                    });
                }
            }
        }

        /// <summary>
        /// When no share plugin is registered, the method returns silently after reporting the
        /// metric. The shared URL carries tracking parameters that include the device type.
        /// </summary>
        private void DoShareCommand()
        {
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionShare);
            ISharePlugin sharePlugin;
            if (!Mvx.TryResolve(out sharePlugin))
                return;
            sharePlugin.Share(StringResources.OrderDetails_ShareText, $"{StringResources.OrderDetails_ShareUrl}/?utm_medium=gosuglugi_app&utm_content=share&utm_campaign={Mvx.Resolve<ITargetPlatform>().DeviceType}");
        }

        /// <summary>
        /// Reopens the form for this same order using its own ReestId, EserviceId and OrderId.
        /// </summary>
        private async void DoOpenOrderFormCommand()
        {
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionEditRequired);
            if (OrderDetails.IsThirdPartyOrder)
            {
                ReportMetricaEvent(MetrikaEvents.ThirdPartyOrderOpenDraft, OrderDetails.Title, "parameter");
            }

            await CheckFormServiceAvailable(_orderDetails.ReestId.ToString(), _orderDetails.EserviceId, _orderDetails.OrderId.ToString());
        }

        /// <summary>
        /// Opens the department's service list only when the order names a state structure, using
        /// the current region code.
        /// </summary>
        private void DoOpenDepartmentCommand()
        {
            if (!string.IsNullOrEmpty(OrderDetails?.Entity?.StateStructureId))
            {
                ShowViewModel<CatalogDepartmentServicesViewModel>(new
                {
                    reestId = OrderDetails.Entity.StateStructureId,
                    sName = OrderDetails.Entity.StateStructureName,
                    regionCode = Settings.RegionEntry.Code,
                    isFromFeed = true
                });
            }
        }

        /// <summary>
        /// Refresh is set before navigating because new messages change SendMessageVisible and the
        /// unread count.
        /// </summary>
        private void DoOpenInteractionCommand()
        {
            ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderActionInteraction);
            _needToRefresh = true;
            ShowViewModel<OrderInteractionViewModel>(new { orderId = _orderId, allowedSendingMessages = OrderDetails.SendMessageAllowed });
        }

        /// <summary>
        /// Looks up one fixed catalog service. When it is in the catalog, the app navigates to it
        /// with the order id, plus the feed id when known. Otherwise the portal form for that
        /// service opens in the browser with the order id as a query parameter.
        /// </summary>
        private void DoLookQueueCommand()
        {
            var queueService = Mvx.Resolve<CatalogServicesContainer>()
                                   .GetServiceByEpguId("10999/2");
            if (queueService != null)
            {
                ReportMetricaEvent(MetrikaEvents.OrderDetailsParams.OrderDetailsKindergartenQueue);
                var data = new Dictionary<string, string>() { { "orderId", OrderDetails.OrderId.ToString() } };
                if (!string.IsNullOrEmpty(_feedId))
                {
                    data.Add("feedId", _feedId);
                }
                Navigator.Instance.NavigateService(queueService, data);
            }
            else
            {
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage($"{RequestUrls.BetaPortalUrl}10999/2/form?order={OrderDetails.OrderId}");
            }
        }

        private void RaiseFileBodyRetrievedEvent(IFile file)
        {
            FileBodyRetrieved?.Invoke(this, file);
        }

        private void RaiseQrImageEvent(IFile file)
        {
            QrImage?.Invoke(this, file);
        }
        #region
        /// <summary>
        /// Requires cancellation to be allowed, an order that is not online, and location "00" or
        /// MultRegion. This differs from CancelOrderVisible, which ignores IsOnline, checks
        /// ExtSystem and treats elections separately.
        /// </summary>
        public bool IsCancelButtonDisplayed =>
            OrderDetails.IsCancelAllowed && 
            !OrderDetails.IsOnline &&
            (OrderDetails.Entity.Location == "00" || OrderDetails.Entity.MultRegion);

        /// <summary>
        /// Set from the SMS_CANCEL_CONFIRM attribute when the service description loads
        /// successfully. Together with IsElection it selects the SMS cancellation path.
        /// </summary>
        public bool IsSmsConfirmCancell
        {

            get
            {
                return _smsConfirmCancell;
            }
            set
            {
                _smsConfirmCancell = value;
                RaisePropertyChanged(() => IsSmsConfirmCancell);
            }
        }

        /// <summary>
        /// UseAsDraftVisible reads this value, so it is raised too.
        /// </summary>
        public bool EserviceOnline
        {
            get { return _eserviceOnline;}
            set
            {
                _eserviceOnline = value;
                RaisePropertyChanged(() => EserviceOnline);
                RaisePropertyChanged(() => UseAsDraftVisible);
            }
        }

        public bool UserMessageAllowed
        {

            get
            {
                return _userMessageAllowed;
            }
            set
            {
                _userMessageAllowed = value;
                RaisePropertyChanged(() => UserMessageAllowed);
            }
        }

        public List<OrderResultFileDecor> ResultFiles
        {
            get { return _resultFiles; }
            set
            {
                _resultFiles = value;
                RaisePropertyChanged(() => ResultFiles);
            }
        }

        public OrderResultFileDecor QRFile
        {
            get { return _qrfile; }
            set
            {
                _qrfile = value;
                RaisePropertyChanged(() => QRFile);
            }
        }

        public bool IsFromService
        {
            get { return _isFromService; }
            set
            {
                _isFromService = value;
                RaisePropertyChanged(() => IsFromService);
            }
        }


        /// <summary>
        /// Reads OrderDetails without a null check, so it can only be bound once an order is
        /// loaded.
        /// </summary>
        public bool IsFinished
        {
            get { return OrderDetails.StatusType == OrderStatus.ServiceProvided; }
        }

        public bool IsRateVisible
        {
            // This reads LastStatus.StatusId when LastStatus is set. Elections never show
            // rating.
            get
            {
                // For example, HasQuiz true with LastStatus.StatusId 5 hides rating. An
                // info-message status with StatusId 100 keeps it visible unless the order is an
                // election.
                return _isRateVisible && !(LastStatus != null && new[] { 4, 5, 10, 30, 22, 24, 52, 53 }.Contains(LastStatus.StatusId))
                    && !IsElection;
            }
            set
            {
                _isRateVisible = value;
                RaisePropertyChanged(() => IsRateVisible);
            }
        }

        /// <summary>
        /// True when any secondary action is available. PrepareOrderPayments raises it after the
        /// payments are built.
        /// </summary>
        public bool IsAvaliableActionVisible => SendThroughEmailAsSecondActionVsisible ||
                                                OrderDetails?.IsThirdPartyButtonsVisible == true ||
                                                UseAsDraftVisible ||
                                                CancelOrderVisible || Gisdo;

        public List<OrderResultFileDecor> UserDocuments
        {
            get { return _userDocuments; }
            set
            {
                _userDocuments = value;
                RaisePropertyChanged(() => UserDocuments);
            }
        }

        public bool SendMessageVisible
        {
            get { return _sendMessageVisible; }
            set
            {
                _sendMessageVisible = value;
                RaisePropertyChanged(() => SendMessageVisible);
            }
        }

        /// <summary>
        /// Raises every property that reads only OrderDetails. Properties that also read LastStatus
        /// are raised here and again by the LastStatus setter.
        /// </summary>
        public OrderEntityViewModel OrderDetails
        {
            get { return _orderDetails; }
            set
            {
                _orderDetails = value;
                RaisePropertyChanged(() => OrderDetails);
                RaisePropertyChanged(() => PageTitle);
                RaisePropertyChanged(() => IsDraft);
                RaisePropertyChanged(() => CanSendProtectedFile);
                RaisePropertyChanged(() => IsRateAvailable);
                RaisePropertyChanged(() => IsDutyBlockVisible);
                RaisePropertyChanged(() => IsCancelButtonDisplayed);
                RaisePropertyChanged(() => OrderActionType);
                RaisePropertyChanged(() => PrimaryAction);
                RaisePropertyChanged(() => UseAsDraftVisible);
                RaisePropertyChanged(() => HasQueue);
                RaisePropertyChanged(() => OrderActionTitle);
                RaisePropertyChanged(() => CancelOrderVisible);
                RaisePropertyChanged(() => Gisdo);
                RaisePropertyChanged(() => DepartmentAndServiceInfoVisible);
                RaisePropertyChanged(() => CancelTitle);
            }
        }

        /// <summary>
        /// True whenever the order has a last invitation, whether or not that invitation is still
        /// active.
        /// </summary>
        public bool HasQueue => OrderDetails?.Entity?.LastInvitation != null;

        /// <summary>
        /// Hidden for orders whose simplified status is Success. A missing payment list compares as
        /// null, which gives false.
        /// </summary>
        public bool IsDutyBlockVisible => OrderDetails?.StatusTypeSimplified != CommonFeedStatus.Success && OrderDetails?.OrderPayments?.Count > 0;

        public bool CanSendProtectedFile => OrderDetails?.StatusType == OrderStatus.ServiceProvided;

        public string SendProtectedFileInfo => StringResources.OrderDetails_SendProtectedFileInfo;

        public string SendAnEmailFileButtonText => StringResources.OrderDetails_SendAnEmail;

        public bool IsDraft => OrderDetails != null &&
            OrderDetails.StatusType == OrderStatus.Draft;

        /// <summary>
        /// False whenever PrimaryAction already resolves to OrderAction or the feed data set the
        /// suppress flag. Otherwise it requires a closed template order from an offline service,
        /// not from an external system, whose current status history id is not 0, 14 or 15.
        /// </summary>
        public bool UseAsDraftVisible
            =>
                !_useAsDraftVisibleAddition &&
                PrimaryAction != OrderPrimaryAction.OrderAction &&
                OrderDetails?.Entity?.UseAsTemplate == true &&
                OrderDetails.IsClosed &&
                OrderDetails.Entity.CurrentStatusHistory.StatusId != 0 &&
                OrderDetails.Entity.CurrentStatusHistory.StatusId != 14 && 
                OrderDetails.Entity.CurrentStatusHistory.StatusId != 15 &&
                !OrderDetails.Entity.ExtSystem &&
                EserviceOnline == false;

        public override string PageTitle => StringResources.OrderDetails_Title;

        /// <summary>
        /// Compared case-insensitively with "election". A missing order or order type gives false.
        /// </summary>
        public bool IsElection => OrderDetails?.Entity?.OrderType?.ToLower() == "election";

        public string CancelTitle
        {
            get
            {
                return IsElection ? StringResources.OrdersDetails_CancelOrderElection : StringResources.OrdersDetails_CancelOrder;
            }
        }

        public string EditOrderTitle => StringResources.EditOrder;

        public List<OrderStatusDecor> OrderStatuses
        {
            get { return _orderStatuses; }
            set
            {
                _orderStatuses = value;
                RaisePropertyChanged(() => OrderStatuses);
            }
        }

        /// <summary>
        /// The setter reads StatusId of the new value, so only a non-null status may be assigned;
        /// LoadByFeedApi assigns only after checking Any. For StatusId 54, the order title is
        /// appended in «» quotes, so title "T" and order "S" become "T «S»".
        /// </summary>
        public OrderStatusDecor LastStatus
        {
            get { return _lastStatus; }
            set
            {
                _lastStatus = value;
                if (_lastStatus.StatusId.ToString() == "54")
                {
                    _lastStatus.Title = string.Format("{0} «{1}»", _lastStatus.Title, _orderDetails.Title);
                }
                RaisePropertyChanged(() => LastStatus);
                RaisePropertyChanged(() => PageTitle);
                RaisePropertyChanged(() => OrderActionType);
                RaisePropertyChanged(() => PrimaryAction);
                RaisePropertyChanged(() => UseAsDraftVisible);
                RaisePropertyChanged(() => OrderActionTitle);
                RaisePropertyChanged(() => ShowUnreadMessageCount);
                RaisePropertyChanged(() => SendThroughEmailAsSecondActionVsisible);
            }
        }

        public string LastStatusTitle
        {
            get
            {
                return OrderDetails.IsClosed
                    ? StringResources.OrdersDetails_ServiceResult
                    : StringResources.OrdersDetails_ServiceComment;
            }
        }

        /// <summary>
        /// Only true once an order has loaded. It drives both PrimaryAction's Survey case and
        /// RateButtonText.
        /// </summary>
        public bool IsRateAvailable => OrderDetails != null && IsRateVisible;

        public string RateButtonText => IsRateAvailable ?
            StringResources.RateQuality :
            StringResources.RateIsMarked;

        /// <summary>
        /// Election orders depend only on IsCancelAllowed. Other orders also need to be outside an
        /// external system, with location "00" or MultRegion.
        /// </summary>
        public bool CancelOrderVisible
        {
            get
            {
                if (OrderDetails != null)
                {
                    //Если заявка на выборы и заявление возможно отозвать, то оставляем кнопку доступной 
                    if (OrderDetails.Entity?.OrderType?.ToLower() == "election")
                    {
                        return OrderDetails.IsCancelAllowed;
                    }
                }

                return OrderDetails != null &&
                OrderDetails.IsCancelAllowed &&
                !OrderDetails.Entity.ExtSystem &&
                (OrderDetails.Entity.Location.Equals("00") || OrderDetails.Entity.MultRegion);
            }
        }

        public bool EditOrderVisible => OrderDetails?.EditAllowed ?? false;

        public bool DepartmentAndServiceInfoVisible => !string.IsNullOrEmpty(OrderDetails?.Entity?.StateStructureId);

        private bool _smsConfirmCancell;
        private bool _eserviceOnline;
        private bool _userMessageAllowed;

        /// <summary>
        /// Offline orders not from an external system qualify if they can be used as a template or
        /// their status is ProcessSuccess or Formed.
        /// </summary>
        public bool IsUseHowDraft
            => !OrderDetails.IsOnline && !OrderDetails.Entity.ExtSystem
                 && (OrderDetails.Entity.UseAsTemplate
                     || OrderDetails.StatusType == OrderStatus.ProcessSuccess
                     || OrderDetails.StatusType == OrderStatus.Formed);

        
        /// <summary>
        /// Shown as a secondary action only while no out file of the last status is signed. With a
        /// signed file, PrimaryAction returns SendThrouhgEmail instead.
        /// </summary>
        public bool SendThroughEmailAsSecondActionVsisible =>
            LastStatus != null && LastStatus.HasOutFiles &&
            !LastStatus.OutFiles.Any(x => x.HasDigitalSignature == true);

        /// <summary>
        /// Checks run in a fixed priority and the first match wins: third-party buttons, a signed
        /// out file, the queue check for one specific service, an active queue invitation, the
        /// order action, then the survey. For example, a third-party order with signed files still
        /// returns ThirdParty.
        /// </summary>
        public OrderPrimaryAction PrimaryAction
        {
            get
            {
                if (OrderDetails?.IsThirdPartyButtonsVisible == true)
                {
                    return OrderPrimaryAction.ThirdParty;
                }

                if (LastStatus?.OutFiles != null && LastStatus.OutFiles.Any(x => x.HasDigitalSignature == true))
                {
                    return OrderPrimaryAction.SendThrouhgEmail;
                }

                // The queue check applies only to "order" type orders of one specific eservice id
                // that have CheckQueue set and whose last status is 1, 6, 7, 11 or 12.
                if (OrderDetails != null && LastStatus != null &&
                    !string.IsNullOrEmpty(OrderDetails.Entity.OrderType) &&
                    OrderDetails.Entity.OrderType.ToLower().Equals("order") &&
                    OrderDetails.Entity.EserviceId == "1000009826" &&
                    OrderDetails.Entity.CheckQueue && new[] {1, 6, 7, 11, 12}.Contains(LastStatus.StatusId))
                {
                    return OrderPrimaryAction.LookQueue;
                }

                if (OrderDetails != null &&
                    OrderDetails.Entity.HasActiveInviteToEqueue &&
                    OrderDetails.Entity.InviteToEqueueUrl.HasValue())
                {
                    return OrderPrimaryAction.Equeue;
                }

                // Besides a non-None OrderActionType, this needs a closed template order from an
                // offline service, not from an external system, whose current status history id is
                // not 0, 14, 15 or 3.
                if (OrderActionType != OrderActionType.None  &&
                    OrderDetails?.Entity?.UseAsTemplate == true &&
                    OrderDetails.IsClosed  &&
                OrderDetails.Entity.CurrentStatusHistory.StatusId != 0 &&
                OrderDetails.Entity.CurrentStatusHistory.StatusId != 14 &&
                OrderDetails.Entity.CurrentStatusHistory.StatusId != 15 &&
                OrderDetails.Entity.CurrentStatusHistory.StatusId != 3 &&
                    !OrderDetails.Entity.ExtSystem && 
                    !EserviceOnline)
                {
                    return OrderPrimaryAction.OrderAction;
                }
                if (IsRateAvailable)
                {
                    return OrderPrimaryAction.Survey;
                }

                return OrderPrimaryAction.None;
            }
        }

        public string OrderActionTitle
        {
            get
            {
                switch (OrderActionType)
                {
                    case OrderActionType.Continue:
                        return StringResources.OrderDetails_ContinueDraft;
                    case OrderActionType.Edit:
                        return StringResources.OrdersDetails_EditOrder;
                    case OrderActionType.UseAsDraft:
                        return StringResources.OrdersDetails_UseAsDraft;
                    case OrderActionType.None:
                        return string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns None until both OrderDetails and LastStatus exist; otherwise the first matching
        /// rule wins. Online is compared with != true, so a null Online counts as offline. For
        /// example, LastStatus 15 with a ServiceUrl and AllowToEdit, outside an external system and
        /// offline, gives Edit.
        /// </summary>
        public OrderActionType OrderActionType
        {
            get
            {
                if (LastStatus != null && OrderDetails != null)
                {
                    if (!string.IsNullOrEmpty(OrderDetails.Entity.ServiceUrl) && OrderDetails.Entity.AllowToEdit &&
                        LastStatus.StatusId == 14 &&
                        !OrderDetails.Entity.ExtSystem && OrderDetails.Entity.Online != true)
                    {
                        return OrderActionType.Continue;
                    }

                    // This rule needs no ServiceUrl or edit permission: any non-deprecated service
                    // outside an external system whose last status is 0 continues.
                    if (!OrderDetails.Entity.DeprecatedService && !OrderDetails.Entity.ExtSystem &&
                        LastStatus.StatusId == 0)
                    {
                        return OrderActionType.Continue;
                    }

                    if (!string.IsNullOrEmpty(OrderDetails.Entity.ServiceUrl) && OrderDetails.Entity.AllowToEdit &&
                        new[] {15, 115}.Contains(LastStatus.StatusId) && 
                        ! OrderDetails.Entity.ExtSystem && OrderDetails.Entity.Online != true)
                    {
                        return OrderActionType.Edit;
                    }

                    // The same status ids as in IsRateVisible minus 52 and 53 offer the order as a
                    // template, unless the feed data suppressed it.
                    if (!_useAsDraftVisibleAddition && OrderDetails.Entity.UseAsTemplate && 
                        new[] { 4, 5, 10, 30, 22, 24 }.Contains(LastStatus.StatusId))
                    {
                        return OrderActionType.UseAsDraft;
                    }
                }
                return OrderActionType.None;
            }
        }

        /// <summary>
        /// Hidden for StateOrgCode "fms" when the last status is in _termanatedStatusIds. Otherwise
        /// it is shown whenever the unread count is not zero.
        /// </summary>
        public bool ShowUnreadMessageCount
        {
            get
            {
                if (LastStatus != null && OrderDetails != null)
                {
                    return !(_termanatedStatusIds.Contains(LastStatus.StatusId) && OrderDetails.StateOrgCode == "fms") &&
                           OrderDetails.UnreadMessageCnt != 0;
                }
                return false;
            }
        }

        /// <summary>
        /// Offers the payment at the bottom only when exactly one plain bill exists and the last
        /// status is not in the excluded list. This is the case in which PrepareOrderPayments hides
        /// the per-payment paid buttons.
        /// </summary>
        public OrderBottomPrimaryAction BottomPrimaryAction
        {
            get
            {
                if (OrderPayments != null)
                {
                    if ((OrderPayments?.Count(x => x.Bill != null && x.FeeIssueType == FeeIssueType.None) == 1) &&
                        !(new int[]
                        {
                            3, 4, 5, 10, 52, 53, 30, 22, 24, 81, 82, 83
                        }.Contains(
                            LastStatus.StatusId)))
                    {
                        return OrderBottomPrimaryAction.OrderPayment;
                    }
                }

                return OrderBottomPrimaryAction.None;
            }
        }

        /// <summary>
        /// The first unpaid plain payment, or null when there is none or payments have not been
        /// prepared.
        /// </summary>
        public OrderPaymentDecor PrimaryOrderPayment
            => OrderPayments?.FirstOrDefault(x => x.IsFeePaid == false
                                                  && x.FeeIssueType == FeeIssueType.None);

        public List<OrderPaymentDecor> OrderPayments
        {
            get { return _orderPayments; }
            set
            {
                // Assigning the same list instance raises no notification; a new list with the
                // same items still does.
                if (Equals(value, _orderPayments)) return;
                _orderPayments = value;
                RaisePropertyChanged(() => OrderPayments);
            }
        }

        public bool IsOrderPaymentsLoading
        {
            get { return _isOrderPaymentsLoading; }
            set
            {
                // Repeated assignments of the same value raise no notification.
                if (value == _isOrderPaymentsLoading) return;
                _isOrderPaymentsLoading = value;
                RaisePropertyChanged(() => IsOrderPaymentsLoading);
            }
        }
        #endregion

        /// <summary>
        /// Navigation parameters; property names are the Init parameter names.
        /// </summary>
        public class Input
        {
            public Input(string orderId)
            {
                this.orderId = orderId;
            }

            public string orderId { get; }
        }
    }
}
