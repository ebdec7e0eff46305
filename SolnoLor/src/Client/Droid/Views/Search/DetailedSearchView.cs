/*
 * Runs a detailed search screen with a toolbar search field, a tab strip over a pager of result
 * lists, and a region header above an empty-state panel. Text typed into the search field is
 * written to ViewModel.Query, and Query changes from the view model are pushed back into the
 * field. Changes to TabList rebuild the tabs, and changes to RegionTitle restyle the header. Each
 * tab is a SearchTabFragment built from one tab model; it shows that model's Results in a recycler
 * and asks for more when scrolled to the end. Selecting a tab reports its type through the tab
 * title, and collapsing the search field navigates back. A separate recycler adapter draws
 * suggestion rows whose icon, icon size and separator depend on the category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;

using CheeseBind;

using Java.Lang;
using Java.Util.Concurrent.Atomic;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;

using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Dialogs;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search;
using SolnoLor.Common.ViewModels.Search;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Search;

using SearchView = Android.Support.V7.Widget.SearchView;

namespace SolnoLor.Client.Droid.Views.Search
{
    /// <summary>
    /// Shown in content_frame under either RootViewModel or UnauthorizedHostViewModel, added to the
    /// back stack and cached.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(DetailedSearchViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof(DetailedSearchViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.search.DetailedSearchView")]
    public class DetailedSearchView : BusyCapableMvxFragment<DetailedSearchViewModel>, TabLayout.IOnTabSelectedListener, MenuItemCompat.IOnActionExpandListener, Android.Support.V7.Widget.SearchView.IOnQueryTextListener
    {


        [BindView(Resource.Id.searchTabs)]
        TabLayout Tabs { get; set; }

        [BindView(Resource.Id.searchViewPager)]
        ViewPager ViewPager { get; set; }

        [BindView(Resource.Id.search_no_data)]
        FrameLayout NoDataLayout { get; set; }

        [BindView(Resource.Id.regionTitle)]
        TextView RegionTitle { get; set; }

        [BindView(Resource.Id.error_messages)]
        LinearLayout ErrorLayout { get; set; }

        [BindView(Resource.Id.no_data_image)]
        ImageView ErrorImage { get; set; }

        [BindView(Resource.Id.no_data_title)]
        TextView ErrorTitle { get; set; }

        [BindView(Resource.Id.no_data_message)]
        TextView ErrorMessage { get; set; }

        [BindView(Resource.Id.search_corrected_text)]
        TextView CorrectedText;

        /// <summary>
        /// Both menu fields are captured in OnPrepareOptionsMenu and stay null before it runs,
        /// which is why UpdateQueryText checks _searchView for null.
        /// </summary>
        IMenuItem _searchMenuItem;
        IMenuItem _searchSettingsMenuItem;
        Android.Support.V7.Widget.SearchView _searchView;
        /// <summary>
        /// True from the end of OnPrepareOptionsMenu's setup until OnPause; while false,
        /// OnQueryTextChange does not write to ViewModel.Query.
        /// </summary>
        bool _searchViewReady;

        /// <summary>
        /// Created in OnViewCreated, so ResetTabs can only run after that point.
        /// </summary>
        SearchTabAdapter _tabAdapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            HasOptionsMenu = true;

            // The binding inflater resolves layout bindings against ViewModel; Cheeseknife.Bind
            // must follow so the BindView properties are filled before CustomizeErrorView reads
            // them.
            var root = this.BindingInflate(Resource.Layout.view_search_detailed, null);

            Cheeseknife.Bind(this, root);

            // AdjustPan makes the keyboard pan the window instead of resizing the layout.
            Activity.Window?.SetSoftInputMode(SoftInput.AdjustPan);

            CustomizeErrorView();

            return root;
        }

        bool _firstResume = true;

        public override void OnViewModelSet()
        {
            // These handlers are removed again in OnDestroy.
            ViewModel.PropertyChanged += PropertyChanged;
            ViewModel.ShowFeedbackDialogEvent += ShowFeedbackDialogEvent;

            base.OnViewModelSet();
        }

        void ShowFeedbackDialogEvent()
        {
            // The dialog hands submitted text or a cancel back to the view model; it does nothing
            // else with the text itself.
            var dlg = new SearchFeebackDialog()
            {
                OnSubmit = message =>
                {
                    ViewModel.SubmitFeedback(message);
                },
                OnCancel = () =>
                {
                    ViewModel.FeedbackCanceled();
                }
            };

            dlg.Show(FragmentManager, "searchDialogFeedback");
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // ChildFragmentManager makes the tab fragments children of this fragment.
            // SetupWithViewPager then builds tab captions from the adapter's page titles, and
            // OnTabSelected later maps those captions back to tab types.
            _tabAdapter = new SearchTabAdapter(ChildFragmentManager);

            ViewPager.Adapter = _tabAdapter;
            Tabs.SetupWithViewPager(ViewPager);
            Tabs.AddOnTabSelectedListener(this);
            // First fill from the current TabList; later fills come from TabList change
            // notifications.
            ResetTabs();
        }

        public override void OnPause()
        {
            // Clearing the flag keeps text that the SearchView reports while the fragment is
            // paused from being written into Query. The next OnPrepareOptionsMenu sets the flag
            // again.
            _searchViewReady = false;
            base.OnPause();
        }

        void CustomizeErrorView()
        {
            // Starts in the empty state: layout shown, message hidden, and only the image and the
            // no-query title filled in.
            Utils.SetBooleanVisibility(ErrorLayout, true);
            Utils.SetBooleanVisibility(ErrorMessage, false);
            ErrorImage.SetImageResource(Resource.Drawable.no_data);
            ErrorTitle.Text = Context.GetString(Resource.String.search_no_query_title);

            UpdateRegionTitle();

            // Tapping the region header runs the view model's region selection.
            RegionTitle.Click += (sender, args) =>
            {
                ViewModel.RegionSelectCommand.Execute(null);
            };
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            inflater.Inflate(Resource.Menu.search_menu_top, menu);
        }

        public override async void OnPrepareOptionsMenu(IMenu menu)
        {
            _searchMenuItem = menu.FindItem(Resource.Id.action_main_search);

            _searchView = _searchMenuItem.ActionView as Android.Support.V7.Widget.SearchView;

            MixedExt.PrepareSearchViews(_searchView);

            _searchView.QueryHint = GetString(Resource.String.search_query_hint);
            // The item is expanded before either listener is attached. As a result, this expansion
            // does not reach OnMenuItemActionExpand, and the SetQuery in UpdateQueryText does not
            // echo back into OnQueryTextChange.
            _searchMenuItem.ExpandActionView();

            if (!string.IsNullOrEmpty(ViewModel.Query))
            {
                UpdateQueryText();
                // With an existing query, dropping focus keeps the keyboard from opening over
                // restored text.
                _searchView.ClearFocus();
            }

            _searchView.SetOnQueryTextListener(this);

            // From here on, collapsing the search field triggers OnMenuItemActionCollapse, which
            // navigates back.
            MenuItemCompat.SetOnActionExpandListener(_searchMenuItem, this);

            _searchViewReady = true;

            base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Only the settings item is handled here; every item, this one included, is still
                // passed on to the base class.
                case Resource.Id.action_search_settings:
                    ViewModel.OpenSearchSettingsCommand.Execute(null);
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // ViewModel may be null at this point, so the unsubscription is guarded.
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= PropertyChanged;
                ViewModel.ShowFeedbackDialogEvent -= ShowFeedbackDialogEvent;
            }
        }

        void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Query):
                    UpdateQueryText();
                    break;

                // A new TabList replaces every tab fragment.
                case nameof(DetailedSearchViewModel.TabList):
                    ResetTabs();
                    break;

                case nameof(DetailedSearchViewModel.RegionTitle):
                    UpdateRegionTitle();
                    break;
            }
        }

        void ResetTabs()
        {
            // Swaps in new fragments built from the list; the list must be non-null, since its
            // Count is read next.
            _tabAdapter.ResetTabs(ViewModel.TabList);

            // Exactly four tabs triggers the weight adjustment; other counts keep the default tab
            // widths.
            if (ViewModel.TabList.Count == 4)
                DecreaseTabTextSize();
        }

        /// <summary>
        /// Capable of decreasing text size in Tab indicators to prevent overflowing tablayout,
        /// by increasing weight of the linear layout child
        /// </summary>
        void DecreaseTabTextSize()
        {
            try
            {
                // Child 0 of the TabLayout is taken to be the strip that holds one view per tab.
                var tabStrip = (LinearLayout)Tabs.GetChildAt(0);
                // The loop stops one short of ChildCount, so with four tabs it visits indices 0 to
                // 2.
                for (int i = 0; i < tabStrip.ChildCount - 1; i++)
                {
                    var tab = (TabLayout.TabView)tabStrip.GetChildAt(i);
                    LinearLayout.LayoutParams lp = (LinearLayout.LayoutParams)tab.LayoutParameters;
                    // Index 2 gets weight 1.3 and the other visited tabs get 1; with four tabs the
                    // weights are 1, 1 and 1.3, which gives the third tab more room for its
                    // caption.
                    lp.Weight = i == 2 ? 1.3f : 1;
                }
            }
            catch (Java.Lang.Exception e)
            {
                // A Java exception while walking the strip is only traced, so the tabs keep their
                // previous layout.
                Mvx.Trace("DecreaseTabTextSize " + e.Message);
            }
        }

        void UpdateQueryText()
        {
            // The inequality check breaks a loop: SetQuery fires OnQueryTextChange, which writes
            // Query and raises PropertyChanged again, and equal text stops that. The false
            // argument sets the text without submitting it.
            if (_searchView != null && ViewModel != null && _searchView.Query != ViewModel.Query)
                _searchView.SetQuery(ViewModel.Query, false);
        }

        void UpdateRegionTitle()
        {
            // Chooses the not-defined text, or formats the defined text with the region name.
            var t = new SpannableString(ViewModel.RegionNotSelected
                ? StringResources.Dashboard_RegionNotDefined
                : string.Format(StringResources.Dashboard_RegionDefined, ViewModel.RegionTitle));

            var c = new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.colorPrimary));

            // With no region selected the whole text is colored; otherwise coloring starts at
            // character 7, and the first seven characters keep the default color.
            t.SetSpan(new Android.Text.Style.ForegroundColorSpan(c), ViewModel.RegionNotSelected ? 0 : 7, t.Length(), SpanTypes.InclusiveInclusive);

            RegionTitle.TextFormatted = t;
        }

        void UpdateCorrectedText()
        {
            CorrectedText.Text = $"{StringResources.Search_CorrectionApplied}{ViewModel.CorrectedQuery}";
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // The tab caption is the lookup key, so each tab title must map to an entry in
            // TabTypeByTitleMap.
            ViewModel?.OnTabChanged(ViewModel.TabTypeByTitleMap[tab.Text]);
        }

        public void OnTabReselected(TabLayout.Tab tab) { }

        public void OnTabUnselected(TabLayout.Tab tab) { }

        #region implementation  SearchView.IOnQueryTextListener

        /// <summary>
        /// Returns true to mark the change as handled once ready; before that it returns false and
        /// leaves Query untouched.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            if (_searchViewReady)
            {
                ViewModel.Query = newText;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Submitting only hides the keyboard, since the search itself is driven by Query changes.
        /// </summary>
        public bool OnQueryTextSubmit(string query)
        {
            HideKeyboard();
            return true;
        }

        #endregion

        #region implementation  Android.Support.V4.MenuItemCompat.IOnActionExpandListener

        /// <summary>
        /// Returning true allows the collapse, and collapsing the search field leaves the screen
        /// through GoBackCommand.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            ViewModel.GoBackCommand.Execute(null);

            return true;
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Feeds the pager with one SearchTabFragment per tab model. The fragments are replaced as a
    /// whole on each reset.
    /// </summary>
    public class SearchTabAdapter : Android.Support.V4.App.FragmentStatePagerAdapter
    {
        List<SearchTabFragment> _fragments = new List<SearchTabFragment>();

        public SearchTabAdapter(Android.Support.V4.App.FragmentManager fm) : base(fm)
        {
        }

        public override int Count => _fragments.Count;

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            return _fragments[position];
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
           // Page titles come from each fragment's tab model; TabLayout uses them as tab captions.
           return new Java.Lang.String(_fragments[position].Title);
        }

        public void ResetTabs(List<DetailedSearchViewModel.DetailedSearchTabModel> tabs)
        {
            // Each reset builds brand-new fragments, even for tabs whose models are unchanged.
            _fragments = tabs.Select(x => new SearchTabFragment(x) { RetainInstance = false }).ToList();
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// After NotifyDataSetChanged the pager asks for the position of each fragment it holds.
        /// Fragments from an earlier reset are not in the new list, so they get -2
        /// (PagerAdapter.POSITION_NONE) and are dropped.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            SearchTabFragment fragment = @object as SearchTabFragment;
            if (fragment != null && _fragments.Contains(fragment))
                return _fragments.IndexOf(fragment);
            else
                return -2;
        }
    }

    /// <summary>
    /// Draws suggestion rows; tapping a row runs ItemSelectCommand with that row's
    /// SearchSuggestDecor.
    /// </summary>
    public class SearchAdapter : RecyclerView.Adapter
    {
        public List<SearchSuggestDecor> Items { get; set; }

        private Context _context;

        public System.Windows.Input.ICommand ItemSelectCommand;

        public SearchAdapter(Context context, System.Windows.Input.ICommand command)
        {
            _context = context;
            ItemSelectCommand = command;
        }

        public void SetItems(List<SearchSuggestDecor> regions)
        {
            // A null list is ignored, so the previous items stay on screen. Otherwise the list is
            // copied, so later changes to the caller's list do not reach the adapter.
            if (regions != null)
            {
                Items = new List<SearchSuggestDecor>(regions);

                NotifyDataSetChanged();
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only SearchSuggestViewHolder instances are rebound; OnCreateViewHolder produces only
            // those.
            if (holder != null && holder is SearchSuggestViewHolder)
                ((SearchSuggestViewHolder)holder).RebindViewHolder(Items[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SearchSuggestViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_view_entity_search_autocomplete_item, parent, false), this);
        }

        public override int ItemCount
        {
            get
            {
                // Reports 0 before SetItems has ever been given a list.
                return Items?.Count ?? 0;
            }
        }

        class SearchSuggestViewHolder : RecyclerView.ViewHolder
        {
            SearchAdapter _adapter;

            [BindView(Resource.Id.icon)]
            public ImageView Icon { get; set; }

            [BindView(Resource.Id.title)]
            public TextView Title { get; set; }

            [BindView(Resource.Id.separator)]
            public View Separator { get; set; }

            public SearchSuggestDecor Item { get; set; }

            public SearchSuggestViewHolder(View itemView, SearchAdapter adapter) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);

                _adapter = adapter;

                // The handler reads Item when the tap happens, so after recycling it sends
                // whichever suggestion was bound last.
                ItemView.Click += (obj, args) =>
                {
                    adapter.ItemSelectCommand.Execute(Item);
                };
            }

            public void RebindViewHolder(SearchSuggestDecor item)
            {
                Item = item;

                Title.Text = Item.Title;

                var lp = Icon.LayoutParameters;

                var temp = new Android.Support.V7.Widget.AppCompatImageView(ItemView.Context);

                // The size is reset to 35 on every bind because a recycled holder may still carry
                // the 24 size set for a District, Info, Referral or Faq row.
                lp.Width = Utils.GetPixels(35);
                lp.Height = Utils.GetPixels(35);

                Icon.LayoutParameters = lp;

                if (item.Icon.HasValue())
                {
                    // SVG icons are not loaded; they show ic_serv instead. Other icons are loaded
                    // by Glide from the parsed URI, with ic_serv shown until the load finishes.
                    if (item.Icon.EndsWith(".svg"))
                        Icon.SetImageResource(Resource.Drawable.ic_serv);
                    else
                        Com.Bumptech.Glide.Glide.With(ItemView.Context).Load(Android.Net.Uri.Parse(item.Icon)).Placeholder(Resource.Drawable.ic_serv).Into(Icon);
                }

                // The category decides the separator and, only when the item has no icon, a
                // fallback image and size. For example, a Faq item without an icon gets no
                // separator, a 24-sized icon and ic_faq.
                switch (item.Category)
                {
                    case CategoryType.Service:
                    case CategoryType.ParentOrg:

                        Utils.SetBooleanVisibility(Separator, true);

                        // Clearing the drawable keeps a recycled row from showing the previous
                        // item's image.
                        if (!item.Icon.HasValue())
                            Icon.SetImageDrawable(null);

                        break;

                    case CategoryType.District:

                        Utils.SetBooleanVisibility(Separator, true);

                        if (!item.Icon.HasValue())
                        {
                            lp.Width = Utils.GetPixels(24);
                            lp.Height = Utils.GetPixels(24);
                            Icon.LayoutParameters = lp;
                            Icon.SetImageResource(Resource.Drawable.ic_region);
                        }

                        break;

                    case CategoryType.Info:
                    case CategoryType.Referral:
                    case CategoryType.Faq:

                        Utils.SetBooleanVisibility(Separator, false);

                        if (!item.Icon.HasValue())
                        {
                            lp.Width = Utils.GetPixels(24);
                            lp.Height = Utils.GetPixels(24);
                            Icon.LayoutParameters = lp;
                            Icon.SetImageResource(item.Category == CategoryType.Faq ? Resource.Drawable.ic_faq : Resource.Drawable.ic_info);
                        }

                        break;

                    default:
                        Utils.SetBooleanVisibility(Separator, false);

                        if (!item.Icon.HasValue())
                        {
                            lp.Width = Utils.GetPixels(35);
                            lp.Height = Utils.GetPixels(35);
                            Icon.LayoutParameters = lp;
                            Icon.SetImageResource(Resource.Drawable.ic_serv);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Shows one search tab's results, bound to a DetailedSearchTabModel passed in by
    /// SearchTabAdapter.
    /// </summary>
    public class SearchTabFragment : MvxFragment
    {
        [BindView(Resource.Id.RecyclerListView)]
        protected Android.Support.V7.Widget.RecyclerView RecyclerView;


        private DetailedSearchViewModel.DetailedSearchTabModel _tabModel;
        private SearchResultsRecyclerAdapter _resultsRecyclerAdapter;
        private EndlessScrollListener _scrollListener;

        public string Title
        {
            get
            {
                return _tabModel.Title;
            }
        }

        /// <summary>
        /// Used when the framework recreates the fragment; _tabModel is then null, and OnCreateView
        /// returns the layout without setting up the list.
        /// </summary>
        public SearchTabFragment()
        {
        }

        public SearchTabFragment(DetailedSearchViewModel.DetailedSearchTabModel tabModel)
        {
            _tabModel = tabModel;
            // Setting DataContext makes bindings in the inflated layout resolve against the tab
            // model rather than the screen's view model.
            DataContext = tabModel;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var result = this.BindingInflate(Resource.Layout.view_search, null);

            if (_tabModel != null)
            {
                Cheeseknife.Bind(this, result);

                _tabModel.PropertyChanged += OnPropertyChanged;

                var llm = new LinearLayoutManager(Context);

                _scrollListener = new EndlessScrollListener(llm);
                // Reaching the end of the list asks the tab model to load the next page of
                // results.
                _scrollListener.OnEnd += async (sender, e) =>
                {
                    _tabModel.TryLoadMoreCommand.Execute(null);
                };

                RecyclerView.SetLayoutManager(llm);
                // Existing scroll listeners are cleared first so that only this
                // EndlessScrollListener stays attached.
                RecyclerView.ClearOnScrollListeners();
                RecyclerView.AddOnScrollListener(_scrollListener);

                // Row selection goes to the screen view model's SelectResultCommand; the scroll
                // listener is also handed to the adapter.
                _resultsRecyclerAdapter = new SearchResultsRecyclerAdapter(_tabModel.ViewModel.SelectResultCommand, _scrollListener);

                RecyclerView.SetAdapter(_resultsRecyclerAdapter);

                _resultsRecyclerAdapter.SetItems(_tabModel.Results);
            }


            return result;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_tabModel != null)
            {
                _tabModel.PropertyChanged -= OnPropertyChanged;
            }
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A new Results value is pushed into the recycler adapter as a whole list.
                case nameof(_tabModel.Results):

                    _resultsRecyclerAdapter.SetItems(_tabModel.Results);

                    break;
            }
        }
    }
}
