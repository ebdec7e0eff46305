/*
 * Shows one tab of the debts list in a RecyclerView, driven by a BaseDebtsTab entity whose DebtsVM
 * supplies the paging command and the data-loaded event. The fragment is normally built through
 * NewInstance with its tab, but when recreated without one it rebuilds that link from the
 * DebtsFragment in the content frame and the tab name saved in the state bundle. Changes to the
 * tab's Source and the view model's data-loaded event refresh the adapter, a non-empty
 * TotalSelected makes room under the list for the pay button, and scrolling to the end requests
 * the next portion of debts.
 */
using System;
using System.ComponentModel;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using RecyclerViewAnimators.Helper;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.CustomServices.DebtsTabs;
using SolnoLor.Entities;
using SolnoLor.Entities.CustomServices;
using SwipeOutView;

namespace SolnoLor.Client.Droid.Views.CustomServices
{
	public partial class DebtsTabFragment : MvxFragment, IEquatable<DebtsTabFragment>
	{
		private DebtsViewModel DebtsVM { get; set; }
		public BaseDebtsTab DebtsTabEntity { get; set; }

		[BindView(Resource.Id.DebtsRecyclerView)] protected RecyclerView DebtsRecyclerView;
		[BindView(Resource.Id.BannerLayout)] protected View BannerLayout;

		private DebtsListAdapter _adapter;

        private View _view;


        [BindView(Resource.Id.DebtsRecyclerView)]
	    private RecyclerView RecyclerView;

	    [BindView(Resource.Id.PayButton)]
	    private Button PayButton;

	    [BindView(Resource.Id.DebtsProgress)]
	    private ProgressBar DebtsProgress;

        /// <summary>
        /// Recreated by every InitViews call; its OnEnd event asks the view model for the next
        /// portion.
        /// </summary>
        private EndlessScrollListener _herListner;

		public DebtsTabFragment(BaseDebtsTab debtsTab)
		{
            DebtsTabEntity = debtsTab;
            DebtsVM = debtsTab.DebtsVM;
		}

        /// <summary>
        /// Used when the system recreates the fragment; DebtsVM and DebtsTabEntity stay null until
        /// OnCreateView restores them.
        /// </summary>
        public DebtsTabFragment()
        {
        }

        public static DebtsTabFragment NewInstance(BaseDebtsTab debtsTab)
        {
            // DataContext is the tab entity, so the layout's bindings resolve against the tab
            // rather than the debts view model.
            return new DebtsTabFragment(debtsTab) { DataContext = debtsTab };
        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            base.OnCreateView(inflater, container, savedInstanceState);

            // Only reached when DebtsVM is still null, as after the parameterless constructor; the
            // tab is found by the Tab value written in OnSaveInstanceState.
            if (Activity.SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) is DebtsFragment debtsFragment && DebtsVM == null)
            {
                DebtsVM = debtsFragment.ViewModel;
                if (DebtsVM.TabsList != null)
                {
                    var savedTab = savedInstanceState.GetString("Tab");
                    DebtsTabEntity = DebtsVM.TabsList.Find(x => x.Tab == savedTab);
                    DataContext = DebtsTabEntity;
                }
            }

			var view = this.BindingInflate(Resource.Layout.DebtsTabFragment, null);
            Cheeseknife.Bind(this, view);
			// Tag joins filter and tab name with an underscore, e.g. filter "A" and tab "B" give
			// "A_B".
			view.Tag = $"{DebtsTabEntity.CurrentFilter}_{DebtsTabEntity.Tab}";
			// Both subscriptions are removed in OnDestroy; without that pairing the tab entity and
			// view model would keep calling into this fragment.
			DebtsTabEntity.PropertyChanged += OnPropChanged;
		    DebtsVM.OnDataLoaded += ViewModelOnOnDataLoaded;

			_view = view;
		    InitViews(_view);
			UpdateDebtsRecyclerAdapter();
			DebtsTabEntity.RaiseWarningsPropertyChanged();

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			// InitViews runs again on every resume, replacing the layout manager and scroll
			// listener built in OnCreateView.
			InitViews(_view);
			UpdateDebtsRecyclerAdapter();
			DebtsTabEntity.RaiseWarningsPropertyChanged();
		}

		public override void OnDestroy()
		{
			DebtsTabEntity.PropertyChanged -= OnPropChanged;
		    DebtsVM.OnDataLoaded -= ViewModelOnOnDataLoaded;
			base.OnDestroy();
		}

	    private void ViewModelOnOnDataLoaded(object sender, System.EventArgs e)
	    {
	        UpdateDebtsRecyclerAdapter();
	    }

        public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("Tab", DebtsTabEntity.Tab);
		}

		private void OnPropChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(BaseDebtsTab.Source):
					UpdateDebtsRecyclerAdapter();
					break;
				case nameof(BaseDebtsTab.TotalSelected):
					UpdateRecyclerViewPaddings();
					break;
			}
		}

	    private void UpdateRecyclerViewPaddings()
	    {
	        // Bottom padding is zero while TotalSelected is null or empty, otherwise the pay
	        // button's full height, so the last items can scroll out from under the button.
	        RecyclerView.SetPadding(RecyclerView.PaddingLeft, RecyclerView.PaddingTop, RecyclerView.PaddingRight,
	            string.IsNullOrEmpty(DebtsTabEntity.TotalSelected) ? 0 : PayButtonOffset());
	    }

	    private int PayButtonOffset()
	    {
	        var payButtonLayoutParams = (ViewGroup.MarginLayoutParams) PayButton.LayoutParameters;
	        // Sums height, both paddings and both margins; e.g. height 120, paddings 10 and 10,
	        // margins 16 and 0 give 156.
	        return payButtonLayoutParams.Height + PayButton.PaddingBottom + PayButton.PaddingTop + payButtonLayoutParams.BottomMargin + payButtonLayoutParams.TopMargin;
	    }

        private void InitViews(View view)
		{
            var layoutManager = new LinearLayoutManager(view.Context);

		    _herListner = new EndlessScrollListener(layoutManager);

            _herListner.OnEnd += async (sender, e) =>
			{
			    // Requests the next portion of debts from the shared debts view model.
			    DebtsVM.LoadDebtPortionCommand.Execute();
			};

            DebtsRecyclerView.SetLayoutManager(layoutManager);
            // Clearing first keeps a single scroll listener attached, since InitViews runs on both
            // create and resume.
            DebtsRecyclerView.ClearOnScrollListeners();
			DebtsRecyclerView.AddOnScrollListener(_herListner);
		}

		private void ClearItemDecorations()
		{
			if (DebtsRecyclerView?.ItemDecorationCount != 0)
			{
				// Removes from the last index down so each removal leaves the remaining indexes
				// valid.
				for (int i = DebtsRecyclerView.ItemDecorationCount - 1; i >= 0; i--)
				{
					DebtsRecyclerView.RemoveItemDecorationAt(i);
				}
			}
		}

	    public bool Equals(DebtsTabFragment debtsTabFragment)
	    {
	        // True only when both fragments hold tab entities and those entities are equal; two
	        // fragments without entities never compare equal.
	        return DebtsTabEntity != null && debtsTabFragment.DebtsTabEntity != null && DebtsTabEntity.Equals(debtsTabFragment.DebtsTabEntity);
	    }
	}
}
