/*
 * Lists the departments of a region in a RecyclerView, and shows an empty-state view instead when
 * there are none. The attributes register the same fragment under two host view models. View-model
 * handlers are added in OnCreateView and removed in OnDestroyView, so they exist only while a view
 * exists. A data load invalidates the options menu, refreshes the adapter and, under RootView, the
 * action bar. The menu offers region selection only on top-level pages.
 * RegionalDepartamentRecyclerAdapter binds titles, and its row clicks send the bound item to
 * SelectDepartmentCommand.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using Application = Android.App.Application;
using Fragment = Android.Support.V4.App.Fragment;
using RootView = SolnoLor.Business.Droid.Views.RootView;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Catalog
{
    /// <summary>
    /// The same fragment serves two hosts.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame,
        AddToBackStack = true,
        IsCacheableFragment = true,
        ViewModelType = typeof(RegionalDepartamentDetailsViewModel))]

    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame,
        AddToBackStack = true,
        IsCacheableFragment = true,
        ViewModelType = typeof(RegionalDepartamentDetailsViewModel))]

    [Register("solnolor.business.droid.views.catalog.RegionalDepartamentDetailsView")]
    public class RegionalDepartamentDetailsView : BusyCapableMvxFragment<RegionalDepartamentDetailsViewModel>
    {
        private RecyclerView _regionalDepartmentsRecyclerView;
        private View _emptyState;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.RegionalDepartmentDetailsView, null);
            _emptyState = view.FindViewById<View>(Resource.Id.EmptyState);
            PrepareRecyclerView(view);

            // Subscribed once per created view and removed in OnDestroyView, so a recreated view
            // never receives doubled events.
            ViewModel.OnDataLoaded += OnViewModelDataLoaded;
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;

            // Without this flag, OnCreateOptionsMenu would not be called for this fragment.
            HasOptionsMenu = true;
            return view;
        }

        public override void OnDestroyView()
        {
            ViewModel.OnDataLoaded -= OnViewModelDataLoaded;
            ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            base.OnDestroyView();
        }

        private void OnViewModelDataLoaded(object sender, System.EventArgs e)
        {
            // Forces OnCreateOptionsMenu to run again, so the menu reflects IsRegionDefined after
            // the load.
            ParentActivity.InvalidateOptionsMenu();
            CreateOrUpdateAdapter();
            // Under the other host, the activity is not a RootView and the action-bar refresh is
            // skipped.
            if(ParentActivity is RootView)
            {
                (ParentActivity as RootView).PrepareActionBar();
            }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case "PageTitle":
                    ParentActivity.InvalidateOptionsMenu();
                    break;
                case "Departaments":
                    CreateOrUpdateAdapter();
                    break;
                default:
                    break;
            }
        }

        #region Methods
        private void CreateOrUpdateAdapter()
        {
            // Only this method sets the adapter, so the cast sees either null or this type.
            var adapter = (RegionalDepartamentRecyclerAdapter)_regionalDepartmentsRecyclerView.GetAdapter();
            if (adapter == null)
            {
                adapter = new RegionalDepartamentRecyclerAdapter(ViewModel);
                _regionalDepartmentsRecyclerView.SetAdapter(adapter);
            }

            // For example, a null list or a Count of 0 gives false: the adapter keeps its old
            // rows, the list is hidden and the empty state is shown.
            bool isNotEmpty = ViewModel.Departaments != null && ViewModel.Departaments.Count > 0;
            if (isNotEmpty)
            {
                adapter.SetItems(ViewModel.Departaments);
            }

            Utils.SetBooleanVisibility(_regionalDepartmentsRecyclerView, isNotEmpty);
            Utils.SetBooleanVisibility(_emptyState, !isNotEmpty);
        }

        private void PrepareRecyclerView(View view)
        {
            _regionalDepartmentsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.RegionalDepartmentRecyclerView);
            var linearLayoutManager = new LinearLayoutManager(ParentActivity);
            linearLayoutManager.Orientation = OrientationHelper.Vertical;
            _regionalDepartmentsRecyclerView.SetLayoutManager(linearLayoutManager);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Cleared first, so a non-top-level page shows an empty menu and rebuilds never stack
            // items.
            menu.Clear();

            if(ViewModel.IsTopLevel)
            {
                if (ViewModel.IsRegionDefined)
                {
                    inflater.Inflate(Resource.Menu.RegionalDepartamentRegionSelected, menu);
                }
                else
                {
                    inflater.Inflate(Resource.Menu.RegionalDepartamentRegionNotSelected, menu);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Both the select and the change item run the same command; the base result is still
            // returned.
            if(item.ItemId == Resource.Id.LifeEventsTabMenuSelectRegionItem || item.ItemId == Resource.Id.LifeEventsTabMenuChangeRegionItem)
            {
                ViewModel.ChangeRegionCommand.Execute(null);
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion
    }

    /// <summary>
    /// Holds the department list and creates view holders that forward row clicks to the view
    /// model.
    /// </summary>
    internal class RegionalDepartamentRecyclerAdapter: RecyclerView.Adapter
    {
        #region fields
        private List<RegionalChild> _items;
        private readonly RegionalDepartamentDetailsViewModel _viewModel;
        #endregion

        #region properties
        /// <summary>
        /// Stores the given list reference and redraws every row.
        /// </summary>
        public void SetItems(List<RegionalChild> items)
        {
            _items = items;
            NotifyDataSetChanged();
        }

        public RegionalDepartamentRecyclerAdapter(RegionalDepartamentDetailsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder receives the view model so its click handler can run
            // SelectDepartmentCommand; attachToRoot is false because RecyclerView attaches rows
            // itself.
            return new ViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Row_RegionalService, parent, false), _viewModel);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolder).RebindViewHolder(_items[position]);
        }

        /// <summary>
        /// A null list gives 0 rows, so no binding happens before SetItems is called.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (_items != null)
                    return _items.Count;

                return 0;
            }
        }

        #endregion

        public class ViewHolder : RecyclerView.ViewHolder
        {
            #region properties
            public TextView ServiceDescription { get; set; }
            public TextView ServiceTitle { get; set; }
            public ImageView ServiceIcon { get; set; }
            public RegionalChild Item { get; set; }
            private readonly RegionalDepartamentDetailsViewModel _viewModel;
            #endregion

            public ViewHolder(View itemView, RegionalDepartamentDetailsViewModel vm) : base(itemView)
            {
                _viewModel = vm;
                ServiceTitle = itemView.FindViewById<TextView>(Resource.Id.itemTitleView);
                ServiceDescription = itemView.FindViewById<TextView>(Resource.Id.itemDescriptionView);
                // The description is hidden on every row; only the title is ever bound.
                Utils.SetBooleanVisibility(ServiceDescription, false);
                ServiceIcon = itemView.FindViewById<ImageView>(Resource.Id.itemIconView);
                // Attached once per holder, and Item is read at click time, so a recycled row
                // sends its latest bound item.
                itemView.Click += (sender, e) =>
                {
                    _viewModel.SelectDepartmentCommand.Execute(Item);
                };
            }

            public void RebindViewHolder(RegionalChild item)
            {
                Item = item;
                ServiceTitle.Text = Item.SsInfo.Title;
            }
        }
    }
}
