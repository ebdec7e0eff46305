/*
 * Address search screen: the user types into SearchEditText, and the view model's Suggestions are
 * shown in a RecyclerView through MapSearchAddressAdapter. Suggestions reach the adapter both when
 * the view model raises OnDataLoaded and when its Suggestions property changes; both handlers are
 * attached when the view model is set and removed in OnDestroy. The fragment swaps the activity
 * toolbar for its own, opens the keyboard when the search text is empty, clears the text from the
 * clear icon and hides the keyboard on the IME search action.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Map;
using System;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Views.Map
{
    /// <summary>
    /// Under RootViewModel the fragment is not marked cacheable, unlike under
    /// UnauthorizedHostViewModel.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(SearchAddressViewModel), AddToBackStack = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(SearchAddressViewModel), AddToBackStack = true)]
    [Register("solnolor.client.droid.views.map.SearchAddressView")]
    public class SearchAddressView : BusyCapableMvxFragment<SearchAddressViewModel>, View.IOnClickListener, TextView.IOnEditorActionListener
    {
        [BindView(Resource.Id.toolbar)]
        private Android.Support.V7.Widget.Toolbar CustomToolbar;

        [BindView(Resource.Id.iv_map_search_clear)]
        private ImageView ClearSearchImage;

        [BindView(Resource.Id.map_search_addres_recyclerview)]
        private RecyclerView SuggestionsRecyclerView;

        [BindView(Resource.Id.map_search_address_edittext)]
        private EditText SearchEditText;

        private MapSearchAddressAdapter _mapSearchAddressAdapter;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.mapsearchaddress_fragment, null);
            // Fills the [BindView] fields, which every line below relies on.
            Cheeseknife.Bind(this, view);
            ClearSearchImage.SetOnClickListener(this);
            PrepareRecyclerAdapter();
            // The keyboard is opened only when the search text is null or empty, so a screen
            // reopened with a query keeps it closed.
            if (string.IsNullOrEmpty(ViewModel.SearchText))
            {
                var imm = ParentActivity.GetSystemService(Context.InputMethodService) as InputMethodManager;
                if (imm != null)
                {
                    imm.ShowSoftInput(SearchEditText, ShowFlags.Implicit);
                    imm.ToggleSoftInput(ShowFlags.Implicit, HideSoftInputFlags.ImplicitOnly);
                }
            }
            SearchEditText.SetOnEditorActionListener(this);

            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            ViewModel.OnDataLoaded += ViewModelOnOnDataLoaded;
        }

        private void ViewModelOnOnDataLoaded(object sender, EventArgs e)
        {
            // OnDataLoaded skips the adapter when Suggestions is null.
            if (ViewModel.Suggestions != null)
            {
                _mapSearchAddressAdapter.SetItems(ViewModel.Suggestions);
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property is matched by its string name.
            if (e.PropertyName.Equals("Suggestions"))
            {
                _mapSearchAddressAdapter.SetItems(ViewModel.Suggestions);
            }
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            ViewModel.OnDataLoaded -= ViewModelOnOnDataLoaded;
            base.OnDestroy();
        }

        /// <summary>
        /// Both view model handlers use _mapSearchAddressAdapter, which exists only after
        /// OnCreateView has called this.
        /// </summary>
        private void PrepareRecyclerAdapter()
        {
            SuggestionsRecyclerView.SetLayoutManager(new LinearLayoutManager(ParentActivity));
            _mapSearchAddressAdapter = new MapSearchAddressAdapter(ViewModel);
            SuggestionsRecyclerView.SetAdapter(_mapSearchAddressAdapter);
        }

        public override void SetupToolbar()
        {
            base.SetupToolbar();

            // Hides the activity's own toolbar and installs CustomToolbar as the support action
            // bar, with an up arrow and no title.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;

            ParentActivity.IsShowCustomToolbar = true;

            ParentActivity.SetSupportActionBar(CustomToolbar);
            ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
        }

        public void OnClick(View v)
        {
            // Only the clear icon is handled; clearing the text leaves the suggestions as they
            // are.
            if (v.Id == Resource.Id.iv_map_search_clear)
            {
                SearchEditText.Text = string.Empty;
            }
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Search)
            {
                HideKeyboard();
            }

            // Returns true for every action, so the editor treats each IME action as consumed;
            // only Search hides the keyboard.
            return true;
        }
    }
}
