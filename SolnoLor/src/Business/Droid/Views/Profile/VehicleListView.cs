/*
 * Shows a paged list of vehicles in a RecyclerView, with an empty-state layout and a bottom button
 * titled from the view model. OnCreateView inflates the layout, builds the adapter over the view
 * model and draws the empty state once. OnStart subscribes to Items changes and to scroll events,
 * and OnStop removes both. Scrolling near the end runs LoadMoreCommand; each later Items change
 * redraws the empty state and refreshes the adapter. The custom toolbar's back arrow goes back
 * through the activity, guarded by _actionInWork so that repeated taps trigger only one back
 * press.
 */
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;

namespace SolnoLor.Business.Droid.Views.Profile
{   
    using SolnoLor.Business.Droid.Extensions;
    using SolnoLor.Business.Droid.Extensions.Adapters;
    using SolnoLor.Business.Droid.Views.Base;
    using MvvmCross.Droid.Shared.Attributes;

    using SolnoLor.Common.Business.ViewModels.Vehicle;
    using SolnoLor.Common.ViewModels;

    using Android.OS;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Util;
    using Android.Views;
    using Android.Widget;

    using CheeseBind;
    
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, IsCacheableFragment = true, AddToBackStack = true, ViewModelType = typeof(VehicleListViewModel))]
    [Register("solnolor.business.droid.views.profile.VehicleListView")]
    public class VehicleListView : BusyCapableMvxFragment<VehicleListViewModel>
    {
        private const string TAG = "VehicleListView";
        [BindView(Resource.Id.rv_list_items)]
        protected RecyclerView ListView;

        [BindView(Resource.Id.empty_layout)]
        protected LinearLayout EmptyLayout;

        [BindView(Resource.Id.addOrDeleteVehicleTv)]
        protected TextView BottomButtonTv;

        [BindView(Resource.Id.bottomButton)]
        protected LinearLayout BottomButton;

        [BindView(Resource.Id.profile_toolbar)]
        protected Android.Support.V7.Widget.Toolbar VehicleToolbar { get; set; }

        [BindView(Resource.Id.textView)]
        protected TextView ToolbarTitle {get; set; }

        [BindView(Resource.Id.previous_page_btn)]
        protected FrameLayout BackArrowButton { get; set; }

        private Android.Support.V7.Widget.SearchView _searchView;
        private IMenuItem _searchMenuItem;
        private string _searchQuery;
        private VehicleAdapter _adapter;
        private RecyclerScrollListener _scrollListener;
        private LinearLayoutManager _manager;
        /// <summary>
        /// Set by the first back-arrow tap so further taps are ignored; Setup clears it whenever
        /// the view is inflated again.
        /// </summary>
        private bool _actionInWork;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // This view is replaced by the bound layout below; only the base call's side effects
            // remain.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // AdjustResize makes the window shrink for the soft keyboard instead of the keyboard
            // covering the list.
            ParentActivity?.Window.SetSoftInputMode(SoftInput.AdjustResize);
            
            HasOptionsMenu = true;

            view = this.BindingInflate(Resource.Layout.profile_vehicles, null);
            Cheeseknife.Bind(this, view);

            Setup();

            // Created here but attached only in OnStart, which also subscribes the scroll handler.
            _scrollListener = new RecyclerScrollListener();

            return view;
        }

        private void Setup()
        {
            // The adapter takes the view model itself, so after a change it only needs
            // NotifyDataSetChanged to redraw.
            _adapter = new VehicleAdapter(ViewModel);
            ListView.SetAdapter(_adapter);

            _manager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(_manager);

            UpdateEmptyState();
            _actionInWork = false;
        }

        private void UpdateEmptyState()
        {
            // A null list and an empty list both show the empty layout. The bottom button's text
            // is set in either case.
            if (ViewModel.Items == null || ViewModel.Items.Count == 0)
            {
                EmptyLayout.Visibility = ViewStates.Visible;                
            }
            else
            {                
                EmptyLayout.Visibility = ViewStates.Gone;
            }
            BottomButtonTv.Text = ViewModel.AddVehicleTitle;
        }

        public override void SetupToolbar()
        {            
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;            
            ParentActivity.IsShowCustomToolbar = true;


            ParentActivity.SetSupportActionBar(VehicleToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            BackArrowButton.Click += (s, e) =>
            {
                if (_actionInWork)
                {
                    return;
                }

                _actionInWork = true;
                ParentActivity.OnBackPressed();
            };

            ToolbarTitle.Text = ViewModel.PageTitle;
        }

        public override void OnStart()
        {
            base.OnStart();

            // With no view model, neither the property handler nor the scroll listener is
            // attached.
            if(ViewModel == null)
                    return;

            ViewModel.PropertyChanged += VehicleViewModelOnPropertyChanged;

            ListView.AddOnScrollListener(_scrollListener);
            _scrollListener.OnScroll += ScrollListenerOnOnScroll;
        }

        public override void OnStop()
        {
            base.OnStop();

            _scrollListener.OnScroll -= ScrollListenerOnOnScroll;

            ListView.RemoveOnScrollListener(_scrollListener);

            if (ViewModel != null)
                ViewModel.PropertyChanged -= VehicleViewModelOnPropertyChanged;

            HideKeyboard();
        }
        
        private void ScrollListenerOnOnScroll(object sender, int i)
        {
            // Skips paging while busy, or when earlier pages hold more items than the adapter
            // shows. For example, with CurrentPage 3 and PageLength 20, (3-1)*20 = 40: a 35-item
            // adapter skips, while a 40-item adapter goes on to the check below.
            if (ViewModel.IsBusy || (ViewModel.CurrentPage-1 )* ViewModel.PageLength > _adapter.ItemCount)
            {
                return;
            }

            var visibleItemsCount = _manager.ChildCount;
            var totalCountOfItems = _manager.ItemCount;
            // This returns -1 when no item is visible; the firstVisible >= 0 check below rules
            // that case out.
            var firstVisible = _manager.FindFirstVisibleItemPosition();
            
            // Fires when the visible window reaches the end. For example, 5 visible items starting
            // at 35 give 5+35 = 40 >= 40 total, which runs LoadMoreCommand.
            if (visibleItemsCount + firstVisible >= totalCountOfItems && firstVisible >= 0)
            {
                ViewModel.LoadMoreCommand.Execute(null);
            }
        }

        private void VehicleViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Any exception while redrawing is logged at debug level with its stack trace and then
            // swallowed, so a failed refresh does not escape the property event.
            try
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    case nameof(VehicleListViewModel.Items):
                        UpdateEmptyState();

                        // The empty state is redrawn even for a null list, but the adapter is told
                        // to refresh only when the list exists.
                        if (ViewModel.Items != null)
                        {
                            _adapter.NotifyDataSetChanged();
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Log.Debug(TAG, ex.StackTrace);
            }
        }
    }
}
