/*
 * Shows Knd requests as a flat list of typed rows, where tapping a details row opens that
 * request's order. OnCreateView builds the row list and the adapter once from ViewModel.Items.
 * OnStart attaches that adapter, together with a new vertical layout manager, each time the
 * fragment starts. GoToDetail is passed to the adapter as its callback, and it wraps the order id
 * in a new item view model for GoToDetailCommand.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters.KND;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(KndRequestsListViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.knd.KndRequestsListFragment")]

    public class KndRequestsListFragment : BusyCapableMvxFragment<KndRequestsListViewModel>
    {
        private const string TAG = "KndRequestsListFragment";

        [BindView(Resource.Id.recyclerView)]
        protected RecyclerView ListView;

        private KndRequestsAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.activity_knd_requests_list, null);
            Cheeseknife.Bind(this, view);

            SetupAdapter();

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            Setup();
        }

        /// <summary>
        /// Builds a flat row list: one head row, then per request a title row, a status row, one
        /// row per document, and a details link only for the last request when it is still open.
        /// </summary>
        private void SetupAdapter()
        {
            // The head row is always first, even when there are requests.
            var items = new List<KndRequestsAdapter.RequestsAdapterItem>()
            {
                new KndRequestsAdapter.RequestsAdapterItemHead()
                {
                    Title = GetString(Resource.String.knd_requests_empty_view),
                }
            };

            // Counts requests so that the last one can be recognised. For example, two requests,
            // the first with 2 documents and the second open with 1, give 1 + 4 + 4 = 9 rows.
            var index = 0;
            foreach (var item in ViewModel.Items)
            {
                items.Add(new KndRequestsAdapter.RequestsAdapterItemRequestHead
                {
                    Title = item.RequestName
                });

                items.Add(new KndRequestsAdapter.RequestsAdapterItemRequestStatus
                {
                    Text = item.StatusName,
                    IconDrawable = ConvertStatusToDrawable(item.StatusType)
                });

                // Each document string becomes its own row; a request with no documents adds none.
                foreach (var document in item.Docs)
                {
                    items.Add(new KndRequestsAdapter.RequestsAdapterItemRequestDocument
                    {
                        Text = document
                    });
                }

                // The null-conditional on item comes after item was already dereferenced above, so
                // it never guards anything here. An open request (not yet expired, the view model's
                // status for one still to answer) links to its order.
                if (item?.StatusType == KndRequestItemViewModel.RequestStatusType.NotExpired && index == ViewModel.Items.Count - 1)
                {
                    items.Add(new KndRequestsAdapter.RequestsAdapterItemRequestLinkDetails
                    {
                        OrderId = item.OrderId
                    });
                }

                index++;
            }

            // The rows are a snapshot of Items at view creation, handed over with GoToDetail as
            // the tap callback.
            _adapter = new KndRequestsAdapter(items, GoToDetail);
        }

        /// <summary>
        /// Received maps to green, Denied maps to red, and every other status, including
        /// NotExpired, falls back to ic_faq.
        /// </summary>
        private int ConvertStatusToDrawable(KndRequestItemViewModel.RequestStatusType statusType)
        {
            int res;

            switch (statusType)
            {
                case KndRequestItemViewModel.RequestStatusType.Received:
                    res = Resource.Drawable.ic_knd_request_item_green;
                    break;

                case KndRequestItemViewModel.RequestStatusType.Denied:
                    res = Resource.Drawable.ic_knd_request_item_red;
                    break;

                default:
                    res = Resource.Drawable.ic_faq;
                    break;
            }

            return res;
        }

        private void Setup()
        {
            // Reuses the adapter built in OnCreateView, but sets a new layout manager on each
            // start.
            ListView.SetAdapter(_adapter);
            var manager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(manager);
        }

        public void GoToDetail(string orderId)
        {
            // Only OrderId is set on the item passed to the command; its other fields keep their
            // defaults.
            ViewModel.GoToDetailCommand.Execute(new KndRequestItemViewModel
            {
                OrderId = orderId
            });
        }
    }
}
