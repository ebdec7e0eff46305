/*
 * Builds the request list screen from a JSON list of GepsItem. Only two request types are kept,
 * and each kept item becomes a numbered row. A row's status text comes from the expiry date and
 * order status id, and its document lines come from parameters whose names begin with "doc".
 * Tapping a row opens the order details screen for that row's OrderId.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Entities.KND;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    /// <summary>
    /// Row data for one request; Init fills it, and the list binds to it.
    /// </summary>
    public class KndRequestItemViewModel : MvxViewModel
    {
        public enum RequestStatusType
        {
            NotExpired,
            Sent,
            Expired,
            New,
            Received,
            Denied
        }

        public string RequestName { get; internal set; }

        public string StatusName { get; internal set; }
        public RequestStatusType StatusType { get; set; }

        public List<string> Docs { get; internal set; }

        public string OrderId { get; set; }
    }

    public class KndRequestsListViewModel : BusyCapableViewModel
    {
        public class Parameter
        {
            public string SerializedList { get; set; }
        }

        ObservableCollection<KndRequestItemViewModel> _items;

        MvxCommand<KndRequestItemViewModel> _goToDetailCommand;
        public ICommand GoToDetailCommand => _goToDetailCommand = _goToDetailCommand ?? new MvxCommand<KndRequestItemViewModel>(GoToDetail);

        public override string PageTitle => StringResources_Business.KndDetail_Requests;

        public ObservableCollection<KndRequestItemViewModel> Items
        {
            get
            {
                return _items;
            }
            private set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        public void Init(Parameter param)
        {
            if (param?.SerializedList != null)
            {
                var list = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<List<GepsItem>>(param.SerializedList);

                // Filtering happens before Select, so the index counts only kept items; the third
                // kept request is labelled "3. " whatever its position in the source list.
                var viewModels = list
                    .Where(x => x.Type == RequestType.Motivirovanka || x.Type == RequestType.UveduslugaGeps)
                    .Select((x, i) =>
                {
                    var viewModel = new KndRequestItemViewModel();

                    var name = x.Type == RequestType.Motivirovanka ? StringResources_Business.KndDetail_RequestsItemNameMotiv : StringResources_Business.KndDetail_RequestsItemName;

                    viewModel.RequestName = $"{i + 1}. {name}";

                    viewModel.OrderId = x.OrderId;

                    if (x.ExpDate != null)
                    {
                        // Whole days from today's date to the expiry date; an expiry tomorrow
                        // gives 1, and a past date gives a negative number.
                        int daysTmp = (x.ExpDate.Value - DateTime.Now.Date).Days;

                        // A countdown is shown only for orders with status id 0 that have not
                        // expired; 0 days shows the "today" text.
                        if (daysTmp >= 0 && x.OrderStatusId == 0)
                        {
                            // The day word and the status word are chosen by the count through
                            // GetDeclension, each with its own set of word forms.
                            string days = TextHelper.GetDeclension(daysTmp, StringResources_Business.Knd_DayNominativ, StringResources_Business.Knd_DayGenetiv, StringResources_Business.Knd_DayPlural);
                            string daysStatus = TextHelper.GetDeclension(daysTmp, StringResources_Business.KndDetail_RequestsStatusDays, StringResources_Business.KndDetail_RequestsStatusDaysPlural, StringResources_Business.KndDetail_RequestsStatusDaysPlural);

                            viewModel.StatusType = KndRequestItemViewModel.RequestStatusType.NotExpired;
                            viewModel.StatusName = daysTmp == 0 ?
                                StringResources_Business.KndDetail_RequestsStatusToday :
                                $"{daysStatus} {daysTmp} {days}";
                        }
                    }

                    // Every row without a countdown becomes either Sent, when IsSent matches, or
                    // Expired; New, Received and Denied are never assigned here.
                    if (viewModel.StatusName == null)
                    {
                        viewModel.StatusType = IsSent(x) ? KndRequestItemViewModel.RequestStatusType.Sent : KndRequestItemViewModel.RequestStatusType.Expired;
                        viewModel.StatusName = IsSent(x) ? StringResources_Business.KndDetail_RequestsStatusSent : StringResources_Business.KndDetail_RequestsStatusExpired;
                    }

                    // Keeps parameters whose names start with "doc" in any letter case, except the
                    // exact name "doc_expire_date", and numbers them from 1 independently of the
                    // row index.
                    var docParams = x.Params
                                      .Where(p => p.Name.StartsWith("doc", StringComparison.OrdinalIgnoreCase) && p.Name != "doc_expire_date")
                                      .Select((p, k) => $"{k + 1}. {p.Value}")
                                      .ToList();

                    viewModel.Docs = docParams;

                    return viewModel;
                });


                // Select is lazy; the collection constructor runs the projection once, at this
                // point, so DateTime.Now is read here.
                Items = new ObservableCollection<KndRequestItemViewModel>(viewModels);
            }
        }

        /// <summary>
        /// Status ids 2, 3, 17, 21 and 22 count as sent; unlike DocumentsBlock.ConvertBlockStatus,
        /// this check includes 22 and does not set 3 apart.
        /// </summary>
        static bool IsSent(GepsItem x)
        {
            return x.OrderStatusId == 3 || x.OrderStatusId == 2 || x.OrderStatusId == 17 || x.OrderStatusId == 21 || x.OrderStatusId == 22;
        }

        void GoToDetail(KndRequestItemViewModel item)
        {
            // The order is opened by id; its back returns to this list.
            ShowViewModel<OrderDetailsViewModel>(new
            {
                orderId = item.OrderId,
                isFromRequests = true,
            });
        }
    }
}
