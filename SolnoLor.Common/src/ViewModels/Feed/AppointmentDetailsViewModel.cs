/*
 * Shows the details of one queue appointment from the feed and offers commands that act on it.
 * Init only stores the navigation values. Activated loads the item, by external id when one is
 * given and by feed id otherwise, and stores it in AppointmentDetails, whose setter tells bindings
 * to re-read every computed date and visibility property. An item that is already loaded is kept
 * unless _needRefresh is set. The rate, edit, change-state and cancel paths set that flag, so the
 * next activation reloads the item. Cancel asks for confirmation, calls the provider, and on
 * success runs Activated again.
 */
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform.Platform;

using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.Component;

namespace SolnoLor.Common.ViewModels.Feed
{
    public class AppointmentDetailsViewModel : BusyCapableViewModel
    {
        private readonly IFeedContentProvider _feedContentProvider;
        private readonly IQuizContentProvider _quizContentProvider;
        private readonly IUserDialogs _userDialogService;
        /// <summary>
        /// First history entry of the loaded item, with the event status and status description
        /// copied into it; set in Activated.
        /// </summary>
        private EqueueHistory _lastStatus;
        private FeedItemDetails _appointmentDetails;
        private MvxCommand _addAppointmentToCalenderCommand;
        private MvxCommand _cancelAppointmentCommand;
        private MvxCommand _changeDateTimeCommand;
        private MvxCommand _changeStateStructureCommand;
        private MvxCommand _findOnMapCommand;
        private MvxCommand _openAppointmentHitory;
        private MvxCommand _openOpenDepartmentCommand;
        private MvxCommand _openFrguCommand;
        private MvxCommand _openOrderCommand;
        private MvxCommand _rateCommand;
        /// <summary>
        /// Status of the item as shown in the calling list; when positive, Activated compares it
        /// with the loaded status.
        /// </summary>
        private int _listStatus;
        /// <summary>
        /// When true, Activated keeps re-requesting the item while the service answers with a 404
        /// error code.
        /// </summary>
        private bool _isFromWebView;
        private string _feedid;
        /// <summary>
        /// Preferred over _feedid when choosing how to load the item.
        /// </summary>
        private string _feedExtId;
        /// <summary>
        /// Name of the calling view model, reported in metrics as the referer.
        /// </summary>
        private string _requestedViewModel;
        /// <summary>
        /// Starts true so the first activation always loads; set again by commands that leave the
        /// page, so returning reloads.
        /// </summary>
        private bool _needRefresh = true;
        /// <summary>
        /// Replaced by the doctor title in Activated when the service name matches.
        /// </summary>
        private string _pageTitle = StringResources.AppointmentDetails_PageTitle;

        public AppointmentDetailsViewModel(IFeedContentProvider feedContentProvider, 
            IQuizContentProvider quizContentProvider,
            IUserDialogs userDialogService)
        {
            _feedContentProvider = feedContentProvider;
            _quizContentProvider = quizContentProvider;
            _userDialogService = userDialogService;
        }

        /// <summary>
        /// The computed properties have no backing fields, so the setter raises change
        /// notifications for each of them along with itself.
        /// </summary>
        public FeedItemDetails AppointmentDetails
        {
            get
            {
                return _appointmentDetails;
            }
            set
            {
                _appointmentDetails = value;
                RaisePropertyChanged(() => AppointmentDetails);
                RaisePropertyChanged(() => IsCancelButtonVisible);
                RaisePropertyChanged(() => IsCalendarButtonVisible);
                RaisePropertyChanged(() => EditButtonVisible);
                RaisePropertyChanged(() => IsAvaliableActionVisible);
                RaisePropertyChanged(() => IsRateVisible);
                RaisePropertyChanged(() => EqueueDate);
            }
        }

        /// <summary>
        /// Falls back through four date sources in order. The first snippet's LocalDate is used
        /// unless its text is empty or equals the default date in either of the two culture formats
        /// listed; it renders as day.month.year then 24-hour time, so a time of 9:05 ends in ",
        /// 09:05". Then come the snippet's DateFormatted, the item's DateFormatted when the item's
        /// Date has text, and the detail's EventDateFormatted. If none applies, the result is
        /// empty.
        /// </summary>
        public string EqueueDate
        {
            get
            {
                // Only these two exact strings are rejected, so a default date printed in any
                // other culture format still passes this test.
                if (!string.IsNullOrEmpty(AppointmentDetails?.Data?.Snippets?.FirstOrDefault()?.LocalDate.ToString()) && AppointmentDetails?.Data?.Snippets?.FirstOrDefault()?.LocalDate.ToString() != "01.01.0001 0:00:00" && AppointmentDetails?.Data?.Snippets?.FirstOrDefault()?.LocalDate.ToString() != "1/1/0001 12:00:00 AM")
                {
                    return AppointmentDetails?.Data?.Snippets?.FirstOrDefault()?.LocalDate.ToString("dd.MM.yyyy, HH:mm");
                }
                else if (!string.IsNullOrEmpty(AppointmentDetails?.Data?.Snippets?.FirstOrDefault()?.DateFormatted))
                {
                    return AppointmentDetails.Data.Snippets.FirstOrDefault()?.DateFormatted;
                }
                else if (!string.IsNullOrEmpty(AppointmentDetails?.Date.ToString()))
                {
                    return AppointmentDetails.DateFormatted;
                }
                else if(!string.IsNullOrEmpty(AppointmentDetails?.Detail.EventDateFormatted))
                {
                    return AppointmentDetails.Detail.EventDateFormatted;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public EqueueHistory LastStatus
        {
            get
            {
                return _lastStatus;
            }
            set
            {
                _lastStatus = value;
                RaisePropertyChanged(() => LastStatus);
            }
        }

        public override string PageTitle
        {
            get
            {
                return _pageTitle;
            }
        }

        public bool IsCancelButtonVisible
        {
            get
            {
                // Needs an event that is not archived and a cancel link from the service.
                return AppointmentDetails?.Detail?.Event != null && !AppointmentDetails.Detail.Event.IsArchived && AppointmentDetails.Detail.HasCancelLink;
            }
        }

        public bool IsCalendarButtonVisible
        {
            get
            {
                // Any event that is not archived can be added to the calendar.
                return AppointmentDetails?.Detail?.Event != null && !AppointmentDetails.Detail.Event.IsArchived;
            }
        }

        public bool EditButtonVisible
        {
            get
            {
                return AppointmentDetails?.Detail != null && AppointmentDetails.Detail.CanEdit;
            }
        }

        public bool IsAvaliableActionVisible
        {
            get
            {
                // The actions area is shown when at least one of its two buttons is shown.
                return EditButtonVisible || IsCancelButtonVisible;
            }
        }

        public bool IsRateVisible
        {
            get
            {
                // False until details are loaded.
                return AppointmentDetails?.HasQuiz ?? false;
            }
        }

        public ICommand AddAppointmentToCalenderCommand
        {
            get
            {
                // Each command is created on first read and then cached, so bindings always get
                // the same instance.
                _addAppointmentToCalenderCommand = _addAppointmentToCalenderCommand ?? new MvxCommand(DoAddAppointmentToCalenderCommand);
                return _addAppointmentToCalenderCommand;
            }
        }

        public ICommand ChangeStateStructureCommand
        {
            get
            {
                _changeStateStructureCommand = _changeStateStructureCommand ?? new MvxCommand(DoChangeStateStructureCommand);
                return _changeStateStructureCommand;
            }
        }

        public ICommand CancelAppointmentCommand
        {
            get
            {
                _cancelAppointmentCommand = _cancelAppointmentCommand ?? new MvxCommand(DoCancelAppointmentCommand);
                return _cancelAppointmentCommand;
            }
        }

        public ICommand FindOnMapCommand
        {
            get
            {
                _findOnMapCommand = _findOnMapCommand ?? new MvxCommand(DoFindOnMapCommand);
                return _findOnMapCommand;
            }
        }

        public ICommand ChangeDateTimeCommand
        {
            get
            {
                _changeDateTimeCommand = _changeDateTimeCommand ?? new MvxCommand(DoChangeDateTimeCommand);
                return _changeDateTimeCommand;
            }
        }

        public ICommand OpenAppointmentHitory
        {
            get
            {
                _openAppointmentHitory = _openAppointmentHitory ?? new MvxCommand(DoOpenAppointmentHitory);
                return _openAppointmentHitory;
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

        public ICommand RateCommand
        {
            get
            {
                _rateCommand = _rateCommand ?? new MvxCommand(DoRateCommand);
                return _rateCommand;
            }
        }

        public ICommand OpenOrderCommand
        {
            get
            {
                _openOrderCommand = _openOrderCommand ?? new MvxCommand(DoOpenOrderCommand);
                return _openOrderCommand;
            }
        }

        private void DoOpenOrderCommand() 
        {
            if (AppointmentDetails.Detail.EqueueOrderId != null)
            {
                ShowViewModel<OrderDetailsViewModel>(new { id = AppointmentDetails.Detail.EqueueOrderId });
            }
        }

        private void DoRateCommand()
        {
            // Opens the survey only when the order id has a value; the refresh flag makes the item
            // reload on return.
            if (AppointmentDetails?.Detail?.EqueueOrderId?.HasValue() ?? false)
            {
                ReportMetricaEvent(MetrikaEvents.AppointmentDetailsParams.AppointmentDetailsActionRate);
                _needRefresh = true;
                ShowViewModel<SurveyViewModel>(new { orderId = AppointmentDetails.Detail.EqueueOrderId });
            }
        }

        private void DoOpenAppointmentHitory()
        {
            if (AppointmentDetails != null)
            {
                // Navigation parameters are plain values, so the whole details object is passed to
                // the history page as JSON text.
                var jsonTextSerialiser = Mvx.Resolve<IMvxJsonConverter>();
                var feedItemStr = jsonTextSerialiser.SerializeObject(AppointmentDetails);
                ShowViewModel<AppointmentDetailsHistoryViewModel>(new { serializedAppointmentDetails = feedItemStr });
            }
        }

        protected override void DoGoBackCommand()
        {
            // Passes a back hint naming the three catalog and feed view model types for the
            // presenter to use, instead of a plain close.
            ChangePresentation(new BackNavigationHint
            {
                ViewModelTypes = new List<Type>()
                {
                    typeof(OnlineServicesCatalogViewModel),
                    typeof(FeedViewModel),
                    typeof(ServicesViewModel)
                }
            });
        }

        private async void DoAddAppointmentToCalenderCommand()
        {
            // Runs only when an event date exists, because the calendar entry needs a concrete
            // start.
            if (AppointmentDetails != null && AppointmentDetails.Detail != null && AppointmentDetails.Detail.Event != null && AppointmentDetails.Detail.Event.EqueueDate != null)
            {
                ReportMetricaEvent(MetrikaEvents.AppointmentDetailsParams.AppointmentDetailsAddToCalendar);
                // The entry always lasts one hour, and the description has its HTML tags removed
                // before it is stored.
                var calendarEvent = new CalendarEvent()
                {
                    Date = AppointmentDetails.Detail.Event.EqueueDate.Value,
                    Title = AppointmentDetails.Detail.EqueueServiceName,
                    Address = AppointmentDetails.Detail.EqueueAddress,
                    Description = TextHelper.ClearHtmlTags2(AppointmentDetails.Detail.EqueueDescription, true),
                    Duration = TimeSpan.FromHours(1)
                };
                

                var calendarTask = Mvx.Resolve<ICalendarPlugin>();
                var result = await calendarTask.AddEvent(calendarEvent);

                // A false result from the calendar plugin becomes an error message; success is
                // reported with a simple alert.
                if (!result)
                {
                    OnError(StringResources.AppointmentDetails_CalendAddError);
                }
                else
                {
                    Mvx.Resolve<IUserDialogs>().Alert(StringResources.AppointmentDetails_CalendAddSuccess);
                }
            }
        }

        private void DoChangeStateStructureCommand()
        {
            // Only marks the item for reload on the next activation.
            _needRefresh = true;
        }

        private void DoOpenFrguCommand()
        {
        }

        private void DoOpenDepartmentCommand()
        {
        }

        private async void DoFindOnMapCommand()
        {
            // Needs a non-empty address, since the address is what gets geocoded.
            if (AppointmentDetails != null && AppointmentDetails.Detail != null && AppointmentDetails.Detail.EqueueAddress.HasValue())
            {
                // The indicator covers only the geocoding await.
                ShowIndicator();
                var locations = await Mvx.Resolve<IMapComponent>().GetCoordinatesFromAddressString(AppointmentDetails.Detail.EqueueAddress);
                HideIndicator();
                // Only the first geocoded match is used; when there are none, nothing opens.
                var location = locations.FirstOrDefault();
                if (location != null)
                {
                    // The single coordinate is wrapped in a list and sent as JSON, the form the
                    // map page accepts as a parameter.
                    var jsonLocations = SerializeHelper.SerializeToJson(new List<MvxCoordinates> { location });
                    ShowViewModel<MapPointsViewModel>(new { serializedCoords = jsonLocations });
                }
            }
        }

        private async void DoCancelAppointmentCommand()
        {
            // Cancelling needs both the external id and the service id, which are the two values
            // sent to the provider.
            if (AppointmentDetails.ExtId.HasValue() && AppointmentDetails.Detail.EqueueEserviceId.HasValue())
            {
                ReportMetricaEvent(MetrikaEvents.AppointmentDetailsParams.AppointmentDetailsCancel);
                // The confirm dialog works through a callback, so this method returns before the
                // user answers, and the work happens in OnAction.
                _userDialogService.Confirm(new ConfirmConfig()
                {
                    Message = StringResources.AppointmentDetails_CancelQuestion,
                    OkText = StringResources.Yes,
                    CancelText = StringResources.No,
                    OnAction = async (isConfimed) =>
                    {
                        if (isConfimed)
                        {
                            ShowIndicator();
                            var response = await _feedContentProvider.CancelAppointment(AppointmentDetails.ExtId, AppointmentDetails.Detail.EqueueEserviceId);
                            // After a successful cancel the item is reloaded through Activated;
                            // the refresh flag makes sure the loaded copy is not kept.
                            if (CheckServiceResponse(response))
                            {
                                _needRefresh = true;
                                Activated();
                            }
                            // Runs whether or not the response passed the check, so the indicator
                            // is always cleared.
                            HideIndicator();
                        }

                    }
                });
            }
        }

        private void DoChangeDateTimeCommand()
        {
            // The edit happens in an external browser page, so the refresh flag makes the item
            // reload when the user comes back.
            if (EditButtonVisible && !string.IsNullOrEmpty(AppointmentDetails.Detail.LinkEdit))
            {
                ReportMetricaEvent(MetrikaEvents.AppointmentDetailsParams.AppointmentDetailsEditRequired);
                _needRefresh = true;
                Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(AppointmentDetails.Detail.LinkEdit);
            }
        }

        /// <summary>
        /// Receives the navigation parameters and only stores them; loading waits for Activated.
        /// </summary>
        public void Init(string feedId, string feedExtId, int listStatus, string requestedViewModel, bool isFromWebView = false)
        {
            _feedid = feedId;
            _feedExtId = feedExtId;
            _isFromWebView = isFromWebView;
            _listStatus = listStatus;
            _requestedViewModel = requestedViewModel;
        }

        public override async void Activated()
        {
            base.Activated();
            // When the host is unreachable, Activated is handed over as the retry action and this
            // run stops.
            if (!CheckHostReachability(Activated)) return;

            if (AppointmentDetails != null && !_needRefresh) return;

            // The flag is cleared before the request starts, so a reload must be asked for again
            // later.
            _needRefresh = false;
            ShowIndicator();
            var response = await GetFeedItemDetails(_feedExtId, _feedid);

            if (_isFromWebView)
            {
                // Allows up to ten retries, 200 ms apart, while the error code is 404: at most
                // eleven requests and about two seconds of waiting.
                for (int i = 0; i < 10 && response?.Error != null && response.Error.Code == "404"; i++)
                {
                    await Task.Delay(200);
                    response = await GetFeedItemDetails(_feedExtId, _feedid);
                }
            }

            HideIndicator();
            // On a failed response the check gets Activated as the retry action and a
            // page-specific message, and nothing below runs.
            if (!CheckServiceResponse(response, Activated, CommonStrings.ServiceNotAvailable_AppointmentDetails)) return;

            // Sent only after a successful response, so listeners can update the entry for this
            // feed id.
            Mvx.Resolve<IMvxMessenger>().Publish(new UpdateFeedItemMessage(this, _feedid));

            if (_listStatus > 0)
            {
                // For example, when the list showed status 2 and the loaded status is 3, a feed
                // update is flagged for later.
                if (response?.Data != null && (int)response.Data.Status != _listStatus)
                {
                    Settings.NeedFeedUpdate = true;
                }
            }

            AppointmentDetails = response?.Data;

            if (AppointmentDetails?.Detail?.Histories?.Any() ?? false)
            {
                // Changes the history entry inside the loaded details: the first entry is marked
                // as the last one and gets the current event status and description.
                AppointmentDetails.Detail.FirstHistoty.IsLast = true;

                EqueueHistory historyItem = AppointmentDetails?.Detail?.FirstHistoty;
                historyItem.EventStatus = AppointmentDetails.Detail.Event.ExtStatus;
                historyItem.Comment = AppointmentDetails.Detail.EqueueStatusDescription;
                LastStatus = historyItem;
            }

            // The service name is tested against the doctor title text from index 15 onward; on a
            // match the page title switches and bindings are told.
            if(AppointmentDetails?.Detail?.EqueueServiceName?.Contains(StringResources.AppointmentDetails_DoctorPageTitle.Substring(15)) ?? false)
            {
                _pageTitle = StringResources.AppointmentDetails_DoctorPageTitle;
                RaisePropertyChanged(() => PageTitle);
            }
            DataLoaded();
        }

        protected override void MetricaActivated()
        {
            // Strips "ViewModel" from both names; with "FeedViewModel" as the caller this reports
            // "AppointmentDetails_activated" with referer "Feed".
            var view = this.GetType().Name?.Replace("ViewModel", string.Empty) + "_activated";
            var activator = _requestedViewModel?.Replace("ViewModel", string.Empty);
            ReportMetricaEvent(view, activator, MetrikaEvents.Params.Referer);
        }

        private async Task<BaseServiceResponse<FeedItemDetails>> GetFeedItemDetails(string feedExtId, string feedId)
        {
            BaseServiceResponse<FeedItemDetails> response;

            // The external id, when present, is used with the queue feed type; otherwise the plain
            // feed id is used.
            if (feedExtId.HasValue())
            {
                response = await _feedContentProvider.GetFeedItemDetails(FeedType.Equeue, feedExtId, false, false);
            }
            else
            {
                response = await _feedContentProvider.GetFeedItemDetails(feedId);
            }

            return response;
        }

        protected override void DoHeadsetCommand(string parameter)
        {
            // The incoming parameter is ignored and replaced by a fixed route carrying this item's
            // feed id.
            base.DoHeadsetCommand($"AppointmentDetails?id={_feedid}");
        }
    }
}
