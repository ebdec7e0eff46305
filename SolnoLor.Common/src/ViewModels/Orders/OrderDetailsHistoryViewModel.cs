/*
 * Shows the status history of a single order, built from feed details passed in as JSON. Init
 * stores the order id and deserializes those details. Activated checks host reachability and then
 * calls LoadData, which turns the order's statuses, info messages and files into decor objects for
 * the view. Those objects carry this class's commands. The download command can check storage
 * permission on Android, fetches a missing file body by id, and reports it through
 * FileBodyRetrieved. The appointment command turns the order's invite URL into either an in-app
 * service form or a browser page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Orders;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;
using HttpUtility = SolnoLor.Utilities.HttpUtility;

namespace SolnoLor.Common.ViewModels.Orders
{
    public class OrderDetailsHistoryViewModel : BusyCapableViewModel, IOrderFiles
    {
        /// <summary>
        /// Raised with the file once its Body is set, either already present or just fetched; the
        /// view subscribes to open or save it.
        /// </summary>
        public event EventHandler<IFile> FileBodyRetrieved;

        private readonly IOrderContentProvider _orderContentProvider;
        private IFeedContentProvider _feedContentProvider;

        private OrderEntityViewModel _orderDetails;

        private OrderFeedItemDetails _orderFeedDetails;

        private List<OrderStatusDecor> _orderStatuses;
        private List<OrderResultFileDecor> _resultFiles;
        private List<OrderResultFileDecor> _userDocuments;

        private MvxCommand<OrderResultFileDecor> _downloadResultFileCommand;
        private MvxCommand<OrderResultFileDecor> _showOrderSignDetailsCommand;
        private MvxCommand _switchStatusesExpandCommand;
        private MvxCommand _supportCommand;
        /// <summary>
        /// Built on first access and reused afterwards, like the other command properties, so
        /// bindings always get the same instance.
        /// </summary>
        public ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }
        private MvxCommand _createAppointmentCommand;

        private string _serializedOrderFeedDetails;
        /// <summary>
        /// Set by Init; used to build file request ids and passed to the signature details screen.
        /// </summary>
        private long _orderId;

        #region ctor

        public OrderDetailsHistoryViewModel(IOrderContentProvider orderContentProvider, IFeedContentProvider feedContentProvider)
        {
            _orderContentProvider = orderContentProvider;
            _feedContentProvider = feedContentProvider;
        }

        #endregion

        #region Properties

        public List<OrderResultFileDecor> ResultFiles
        {
            get { return _resultFiles; }
            set
            {
                _resultFiles = value;
                RaisePropertyChanged(() => ResultFiles);

                var count = _resultFiles.Count;
            }
        }

        public List<OrderResultFileDecor> UserDocuments
        {
            get { return _userDocuments; }
            set
            {
                _userDocuments = value;
                RaisePropertyChanged(() => UserDocuments);
            }
        }

        /// <summary>
        /// Also raises PageTitle and IsDraft, since IsDraft is derived from this value.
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
            }
        }

        /// <summary>
        /// False while OrderDetails is still null, that is before LoadData has run.
        /// </summary>
        public bool IsDraft => OrderDetails != null ? OrderDetails.StatusType == OrderStatus.Draft : false;

        public override string PageTitle => StringResources.OrdersDetails_StatusHistory;

        public List<OrderStatusDecor> OrderStatuses
        {
            get { return _orderStatuses; }
            set
            {
                _orderStatuses = value;
                RaisePropertyChanged(() => OrderStatuses);
            }
        }

        #endregion

        #region Commands

        public ICommand ShowOrderSignDetailsCommand
        {
            get
            {
                _showOrderSignDetailsCommand = _showOrderSignDetailsCommand ?? new MvxCommand<OrderResultFileDecor>(DoShowOrderSignDetailsCommand);
                return _showOrderSignDetailsCommand;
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

        public ICommand CreateAppointmentCommand
        {
            get
            {
                _createAppointmentCommand = _createAppointmentCommand ?? new MvxCommand(DoCreateAppointmentCommand);
                return _createAppointmentCommand;
            }
        }

        private void DoCreateAppointmentCommand()
        {
            // The comparison with true turns a null anywhere in the chain into false, so a missing
            // URL does nothing.
            if (OrderDetails?.Entity?.InviteToEqueueUrl?.HasValue() == true)
            {
                // Captures the two numeric path segments before "/booking"; for a path ending
                // "/123/456/booking" the captured id is "123/456".
                var regex = Regex.Match(OrderDetails.Entity.InviteToEqueueUrl, @"/(?<epguId>\d+/\d+)/booking");
                if (regex.Success)
                {
                    var epguId = regex.Groups["epguId"].Value;
                    // A known catalog service opens its in-app form, and an unknown one falls back
                    // to the browser below.
                    var serviceInfo = Mvx.Resolve<CatalogServicesContainer>().GetServiceByEpguId(epguId);

                    if (serviceInfo != null)
                    {
                        var inviteToEqueueUrlParams = new Dictionary<string, string>();
                        if (OrderDetails.Entity.InviteToEqueueUrl.Contains("?"))
                        {
                            // The split is limited to two parts, so only the first "?" separates
                            // the query; "a/b?x=1&y=2" yields "x=1&y=2".
                            var strParam = OrderDetails.Entity.InviteToEqueueUrl.Split(new[] { "?" }, 2, StringSplitOptions.None)[1];
                            if (strParam.HasValue())
                            {
                                inviteToEqueueUrlParams = HttpUtility.ParseQueryString(strParam);
                            }
                        }
                        // The query parameters go to the next view model as one JSON string, and
                        // an absent or empty query gives an empty dictionary.
                        var inviteToEqueueUrlParamsSerialized = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(inviteToEqueueUrlParams);

                        ShowViewModel<WebFormServiceViewModel>(new
                        {
                            epguId = serviceInfo.EpguId,
                            passportEpguId = serviceInfo.Passport.EpguId,
                            needOpenForm = true,
                            formParamsSerialized = inviteToEqueueUrlParamsSerialized
                        });
                    }
                    else
                    {
                        Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.GetAuthStringParams(OrderDetails.Entity.InviteToEqueueUrl));
                    }
                }
                else
                {
                    // The URL does not match the booking pattern, so it is opened in the browser
                    // after passing through Settings.GetAuthStringParams.
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.GetAuthStringParams(OrderDetails.Entity.InviteToEqueueUrl));
                }
            }
        }

        private void DoShowOrderSignDetailsCommand(OrderResultFileDecor decor)
        {
            // The file's Link is what identifies the file on the signature screen.
            ShowViewModel<SignatureDetailsViewModel>(new { source = SignatureSource.Order, orderId = _orderId, fileId = decor.Link });
        }

        private void DoSupportCommand()
        {
            ShowViewModel<SupportContactsViewModel>();
        }

        private async void DoDownloadResultFileCommand(OrderResultFileDecor selectedFile)
        {
            var tp = Mvx.Resolve<ITargetPlatform>();
            // Only Android goes through the storage permission check; the download runs in the
            // callback passed to that helper.
            if (tp.Platform == Platform.Droid)
            {
                await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage, () =>
                {
                    DoRaiseFileBodyRetrievedEvent(selectedFile);
                });
            }
            else
            {
                DoRaiseFileBodyRetrievedEvent(selectedFile);
            }
        }

        /// <summary>
        /// A null selection is ignored, and a file that already has a Body raises the event without
        /// a request.
        /// </summary>
        private async void DoRaiseFileBodyRetrievedEvent(OrderResultFileDecor selectedFile)
        {
            if (selectedFile != null)
            {
                if (selectedFile.Body == null)
                {
                    // Ids that already begin with the order id's digits are sent unchanged;
                    // otherwise the history path is built, so order 42 and file "7" request
                    // "42/history/7".
                    var fileRequestId = selectedFile.Id.StartsWith(_orderId.ToString()) ? selectedFile.Id : $"{_orderId}/history/{selectedFile.Id}";
                    var fileResult = await _orderContentProvider.GetFile(fileRequestId);

                    // Caching the body on the decor means a second tap skips the request; on a
                    // failed response or null data no event is raised.
                    if (CheckServiceResponse(fileResult) && fileResult.Data != null)
                    {
                        selectedFile.Body = fileResult.Data;
                        RaiseFileBodyRetrievedEvent(selectedFile);
                    }
                }
                else
                {
                    RaiseFileBodyRetrievedEvent(selectedFile);
                }
            }
        }

        private void RaiseFileBodyRetrievedEvent(IFile file)
        {
            FileBodyRetrieved?.Invoke(this, file);
        }

        #endregion

        #region Init

        /// <summary>
        /// Must run before Activated, because LoadData reads the details deserialized here; an
        /// empty string leaves them unset.
        /// </summary>
        public void Init(long orderId, string serializedOrderFeedDetails)
        {
            _orderId = orderId;
            _serializedOrderFeedDetails = serializedOrderFeedDetails;
            if (serializedOrderFeedDetails.HasValue())
            {
                _orderFeedDetails = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<OrderFeedItemDetails>(serializedOrderFeedDetails);
            }
        }

        #endregion

        #region Data

        public override async void Activated()
        {
            base.Activated();

            // CheckHostReachability is given Activated as a callback; when it returns false, no
            // data is loaded.
            if (!CheckHostReachability(Activated))
            {
                return;
            }

            LoadData();
        }

        private void LoadData()
        {
            // Rebuilt from the stored feed details on each activation, which replaces all lists
            // and raises their change notifications.
            OrderDetails = new OrderEntityViewModel(_orderFeedDetails);

            var statuses = new List<OrderStatusDecor>();

            // Assumes Entity.Statuses is not null, unlike the null-checked collections that
            // follow.
            statuses = OrderDetails.Entity.Statuses.Select(x => new OrderStatusDecor(x)
            {
                SelectFileCommand = DownloadResultFileCommand,
                CreateAppointmentCommand = CreateAppointmentCommand,
                ParentDetails = OrderDetails,
                IsHistory = true,
                StateStructureName = OrderDetails.StateStructureName
            }).ToList();

            if (OrderDetails?.Entity?.InfoMessages != null)
            {
                // Info messages are shown as status rows tagged with StatusId 100, which keeps
                // them out of the removal below.
                var notifications = OrderDetails?.Entity?.InfoMessages?.Select(x => new OrderStatusDecor(x)
                {
                    StatusId = 100,
                    SelectFileCommand = DownloadResultFileCommand,
                    CreateAppointmentCommand = CreateAppointmentCommand,
                    ParentDetails = OrderDetails,
                    IsHistory = true,
                    StateStructureName = OrderDetails.StateStructureName
                }).ToList();

                foreach (var notification in notifications)
                {
                    statuses.Add(notification);
                }
            }

            // A missing collection yields an empty list, so the loops and Any calls below never
            // see null.
            ResultFiles = OrderDetails?.Entity?.OrderResponseFiles?.Select(x => new OrderResultFileDecor(x) { IsOut = true, IsHistory = true }).ToList() ?? new List<OrderResultFileDecor>();
            foreach (var resultFile in ResultFiles)
            {
                resultFile.GotoSignatureCommand = ShowOrderSignDetailsCommand;
            }

            UserDocuments = OrderDetails?.Entity?.OrderAttachmentFiles?.Select(x => new OrderResultFileDecor(x) { IsHistory = true }).ToList() ?? new List<OrderResultFileDecor>();
            foreach (var userDocument in UserDocuments)
            {
                userDocument.GotoSignatureCommand = ShowOrderSignDetailsCommand;
            }

            foreach (var orderStatus in statuses)
            {
                // Files are linked to a status by a prefix test on the text, so status 5 gets
                // every result file whose Id begins with "5".
                if (ResultFiles.Any(x => x.Id.StartsWith(orderStatus.Id.ToString())))
                {
                    orderStatus.OutFiles = ResultFiles.Where(x => x.Id.StartsWith(orderStatus.Id.ToString())).ToList();
                }
            }
            
            // User documents go to the status with StatusId 17, or else to the second row in list
            // order before sorting; with neither, they are shown nowhere.
            var firstOrDefault = statuses.FirstOrDefault(x => x.StatusId == 17) ?? statuses.ElementAtOrDefault(1);
            if (firstOrDefault != null)
            {
                firstOrDefault.InFiles = UserDocuments;
            }
            
            // Rows without a date sort first, and dated rows follow in ascending date order, so
            // the newest dated row ends up last.
            statuses.Sort((x, y) =>{  if (!x.Date.HasValue && !y.Date.HasValue) return 0; else if (!y.Date.HasValue) return 1; else if (!x.Date.HasValue) return -1; else return x.Date.Value.CompareTo(y.Date.Value); });
            if (statuses.Count > 0)
            {
                // Marked before filtering so that the final row survives the removal even if its
                // StatusId is 0.
                statuses.Last().IsLast = true;
            }
            // Drops every row whose StatusId is 0 unless it is the last one; rows with 100 are
            // never 0 and so are kept.
            statuses.RemoveAll(x => x.IsLast != true && x.StatusId != 100 && x.StatusId == 0);

            OrderStatuses = statuses;

            // Called only after OrderStatuses is assigned, so the view sees the finished, sorted
            // list.
            DataLoaded();
        }
        #endregion
    }
}
