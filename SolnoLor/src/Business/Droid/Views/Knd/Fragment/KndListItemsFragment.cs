/*
 * Paged list of Knd items of one type, with empty-state text and loading of further pages as the
 * user scrolls to the end. OnCreateView binds the views, builds the adapter and layout manager,
 * and starts the view model's load. OnStart subscribes to the busy and property events, resets to
 * page 1, activates the view model, and attaches the scroll listener, and OnStop detaches them. A
 * change to Items refreshes the empty state and redraws the adapter. Busy events are forwarded to
 * the host activity's loading indicator.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Entities.KND;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, true)]
	[Register("solnolor.business.droid.views.knd.KndListItemsFragment")]
	public class KndListItemsFragment : MvxFragment<Common.Business.ViewModels.Knd.KndListViewModel>
    {
        private const string TAG = "KNDListFragment";
        private KndListViewAdapter _adapter;
        private RecyclerScrollListener _scrollListener;
        private LinearLayoutManager _manager;

        /// <summary>
        /// Falls back to the app's current activity while the fragment is detached; if neither is a
        /// BusyCapableView, the indicator calls do nothing.
        /// </summary>
        private BusyCapableView ParentActivity => Activity == null ? AppCondition.Instance.CurrentActivity as BusyCapableView : Activity as BusyCapableView;


        [BindView(Resource.Id.recyclerView)]
        protected RecyclerView ListView;

        [BindView(Resource.Id.empty_info_layout)]
        protected LinearLayout EmptyLayout;

        [BindView(Resource.Id.empty_text)]
        protected TextView EmptyText;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);


            var view = this.BindingInflate(Resource.Layout.activity_knd_list, null);
            Cheeseknife.Bind(this, view);

            Setup();
            // The listener is created here but attached only in OnStart, paired with its removal
            // in OnStop.
            _scrollListener = new RecyclerScrollListener();

            return view;
        }

        private void Setup()
        {

            _adapter = new KndListViewAdapter(ViewModel, Context);
            ListView.SetAdapter(_adapter);

            _manager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(_manager);

            // The load is not awaited; its result reaches the screen through the Items property
            // change.
            ViewModel.ViewLoadedAsync();

            UpdateEmptyState();
        }

        public override void OnStart()
        {
            base.OnStart();

            if (ViewModel == null)
                return;

            ViewModel.OnBusyStart += ShowLoadingIndicator;
            ViewModel.OnBusyEnd += HideLoadingIndicator;
            ViewModel.PropertyChanged += KndViewModelOnPropertyChanged;

            // Every start restarts paging from the first page before Activated runs.
            ViewModel.CurrentPage = 1;
            ViewModel.Activated();

            ListView.AddOnScrollListener(_scrollListener);
            _scrollListener.OnScroll += ScrollListenerOnOnScroll;
        }

        private void ScrollListenerOnOnScroll(object sender, int i)
        {

            // Paging stops when busy or when the last page came back short: for example,
            // CurrentPage 3, PageLength 20 and IgnoredElementsCount 5 expect at least (3-1)*20-5 =
            // 35 items, so 30 loaded items return early and 35 go on.
            if (ViewModel.IsBusy || ((ViewModel.CurrentPage - 1) * ViewModel.PageLength - ViewModel.IgnoredElementsCount) > _adapter.ItemCount)
                return;

            var visibleItemCount = _manager.ChildCount;
            var totalItemCount = _manager.ItemCount;
            var pastVisiblesItems = _manager.FindFirstVisibleItemPosition();

            // This is true once the last item is on screen: for example, 5 visible rows starting
            // at position 30 out of 35 give 35 >= 35.
            if ((visibleItemCount + pastVisiblesItems) >= totalItemCount)
            {
                // FindFirstVisibleItemPosition gives -1 when no row is laid out, which would
                // otherwise count as reaching the end of an empty list.
                if (pastVisiblesItems >= 0)
                {
                    ViewModel.LoadMoreCommand.Execute();
                }
            }

        }

        public override void OnResume()
        {
            base.OnResume();
            // Redraws the rows on every resume, in case items changed while the fragment was
            // hidden.
            _adapter.NotifyDataSetChanged();
        }

        private void UpdateEmptyState()
        {
            if (ViewModel.IsEmptyList)
            {
                // A non-empty search query takes precedence over the list type when choosing the
                // empty text.
                if (!string.IsNullOrEmpty(ViewModel.SearchQuery))
                {
                    // The resource text holds the two characters backslash and n, which are turned
                    // into real line breaks.
                    EmptyText.Text = Common.Business.StringResources_Business.knd_empty_found.Replace("\\n", "\n");
                }
                else
                {
                    // A type not listed here keeps whatever text was shown before.
                    switch (ViewModel.Type)
                    {
                        case KndType.Past:
                            EmptyText.Text = Common.Business.StringResources_Business.knd_empty_past.Replace("\\n", "\n");
                            break;
                        case KndType.Current:
                            EmptyText.Text = Common.Business.StringResources_Business.knd_empty_current.Replace("\\n", "\n");
                            break;
                        case KndType.Upcoming:
                            EmptyText.Text = Common.Business.StringResources_Business.knd_empty_upcoming.Replace("\\n", "\n");
                            break;
                    }

                }

                EmptyLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                EmptyLayout.Visibility = ViewStates.Gone;
            }
        }

        private void KndViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    case "Items":
                        UpdateEmptyState();
                        // The empty state is refreshed even when Items is null; only the redraw
                        // needs a list.
                        if (ViewModel.Items != null)
                            _adapter.NotifyDataSetChanged();
                        break;
                }
            }
            catch (Exception e)
            {
                // Failures in the handler are logged at debug level only.
                Log.Debug(TAG, e.StackTrace);
            }
        }

        public void ShowLoadingIndicator(object sender, StringEventArgs e)
        {
            ParentActivity?.ShowLoadingIndicator(sender, e);
        }

        public void HideLoadingIndicator(object sender, EventArgs e)
        {
            ParentActivity?.HideLoadingIndicator(sender, e);
        }

        public override void OnStop()
        {
            base.OnStop();
            // Detaches everything OnStart attached, so a later start does not subscribe twice.
            ViewModel.OnBusyStart -= ShowLoadingIndicator;
            ViewModel.OnBusyEnd -= HideLoadingIndicator;
            _scrollListener.OnScroll -= ScrollListenerOnOnScroll;
            ListView.RemoveOnScrollListener(_scrollListener);
            if (ViewModel != null)
                ViewModel.PropertyChanged -= KndViewModelOnPropertyChanged;
        }

}
}
