/*
 * Shows life-situation categories in a scrolling list with a search field, and feeds both from a
 * LifeSituationsCatalogViewModel. OnViewCreated finds the views and attaches the adapter, a header
 * decoration and a text watcher. OnStart subscribes to the view model, attaches the watcher and
 * calls Activated, and OnStop undoes each of these steps in turn. Each keystroke reaches the view
 * model through SearchTextWatcher. When IsSearchActive changes, the view model drives focus and
 * the keyboard back in the field, through the parent ServicesTabListView.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.ViewModels;
using static SolnoLor.Common.ViewModels.Base.BusyCapableViewModel;
using Application = Android.App.Application;

namespace SolnoLor.Business.Droid.Views.Catalog
{
    /// <summary>
    /// Declares that this fragment is shown in content_frame under a RootViewModel host, with
    /// LifeSituationsCatalogViewModel as its view model.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame,
        ViewModelType = typeof(LifeSituationsCatalogViewModel))]
    [Register("solnolor.business.droid.views.LifeSituationsCatalogFragment")]
    public class LifeSituationsCatalogFragment : MvxFragment<LifeSituationsCatalogViewModel>
    {
        #region fields
        private EditText _searchEditText;
        private RecyclerView _situationsRecyclerView;
        /// <summary>
        /// Created only when null, so it survives view recreation and is reattached to each new
        /// RecyclerView.
        /// </summary>
        private LifeSituationsAdapter _adapter;
        /// <summary>
        /// A new watcher is made on every view creation, before OnStart attaches it to the search
        /// field.
        /// </summary>
        private ITextWatcher _watcher;
        #endregion

        #region overriden methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The base call's result is discarded; the binding-inflated layout is the view the
            // fragment returns.
            return this.BindingInflate(Resource.Layout.LifeSituationsCatalogView, null);
        }
        #endregion

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _situationsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.SituationsRecyclerView);
            _searchEditText = view.FindViewById<EditText>(Resource.Id.SearchText);
            var layoutManager = new LinearLayoutManager(Context);
            _situationsRecyclerView.SetLayoutManager(layoutManager);
            if (_adapter == null)
            {
                _adapter = new LifeSituationsAdapter(ViewModel);
            }
            _situationsRecyclerView.SetAdapter(_adapter);
            // Each call builds a new RecyclerView, so every list gets exactly one header
            // decoration, built from the shared adapter.
            _situationsRecyclerView.AddItemDecoration(new HeaderItemDecoration(_situationsRecyclerView, _adapter));
            _watcher = new SearchTextWatcher(ViewModel);

            // Gives the list its first data; later refreshes come through the handlers subscribed
            // in OnStart.
            _adapter.Items = ViewModel.SituationsCategories;
        }

        public override void OnStart()
        {
            base.OnStart();

            // These handlers are added on every start and removed on stop.
            ViewModel.OnDataLoaded += OnViewModelDataLoaded;
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;

            _searchEditText.AddTextChangedListener(_watcher);

            // Runs after the subscriptions so that a load finishing during activation still
            // reaches OnViewModelDataLoaded.
            ViewModel.Activated();
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel.OnDataLoaded -= OnViewModelDataLoaded;
            ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            // Detached while stopped, so edits made then are not pushed to the view model.
            _searchEditText.RemoveTextChangedListener(_watcher);
            ViewModel.Deactivated();
        }

        #region methods
        private void OnViewModelDataLoaded(object sender, System.EventArgs e)
        {
            UpdateRecyclerViewDataSource();
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
                // Reacts to only two property names, compared as literal strings; all other
                // changes are ignored.
                if (args.PropertyName.Equals("SituationsCategories"))
                {
                    UpdateRecyclerViewDataSource();
                }
                else if (args.PropertyName.Equals("IsSearchActive"))
                {
                    if (ViewModel.IsSearchActive)
                    {
                        // Search has just become active, so focus moves to the field and the
                        // keyboard opens.
                        _searchEditText.RequestFocusFromTouch();
                        ShowKeyboard(_searchEditText);
                    }

                    else
                    {
                        // Search has ended: the view model resets its search first, so the text
                        // written back below is the reset value.
                        ViewModel.ResetSearchCommand.Execute(null);
                        HideKeyboard();
                        // While the watcher is attached, setting Text fires it, and the same text
                        // goes back into SearchText.
                        _searchEditText.Text = ViewModel.SearchText;
                    }
                }

        }

        private void UpdateRecyclerViewDataSource()
        {
            _adapter.Items = ViewModel.SituationsCategories;
        }

        private void HideKeyboard()
        {
            // Keyboard control belongs to the parent; under any other parent, these helpers do
            // nothing.
            if (ParentFragment is ServicesTabListView)
            {
                ((ServicesTabListView)ParentFragment).HideKeyboard();
            }
        }

        private void ShowKeyboard(View view)
        {
            if (ParentFragment is ServicesTabListView)
            {
                ((ServicesTabListView)ParentFragment).ShowKeyboard(view);
            }
        }
        #endregion
    }

    /// <summary>
    /// Derives from Java.Lang.Object so Android can hold it as a text listener; only OnTextChanged
    /// does any work.
    /// </summary>
    class SearchTextWatcher: Java.Lang.Object, ITextWatcher
    {
        private readonly LifeSituationsCatalogViewModel _vm;
        public SearchTextWatcher(LifeSituationsCatalogViewModel vm)
        {
            _vm = vm;
        }
        public void AfterTextChanged(IEditable s)
        {
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            // Pushes the whole current text on every change, not just the edited range.
            _vm.SearchText = s.ToString();
        }
    }
}
