/*
 * Shows the online service passports in a RecyclerView backed by an OnlineServiceAdapter with its
 * header enabled, plus a toolbar search button that runs OpenSearchCommand. OnViewCreated sets the
 * layout manager and fills the list. Once per view model it also subscribes to data loads and
 * region changes, each of which refills the list through UpdateRecyclerViewDataSource. That method
 * creates the adapter on its first successful call and afterwards only hands it the current
 * Passports. OnDestroyView clears the list reference, so refills do nothing until a new view
 * exists.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using System;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Catalog fragment that shows the online service passports in a list with a header (the
    /// region), and a toolbar search button.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(OnlineServicesCatalogViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.OnlineServicesCatalogFragment")]
    public class OnlineServicesCatalogFragment : BusyCapableMvxFragment<OnlineServicesCatalogViewModel>, IMainMenuItem
    {
        private RecyclerView _services;
        private OnlineServicesCatalogViewModel _subscribedViewModel;
        /// <summary>
        /// Id of the search item, added in OnCreateOptionsMenu and matched in
        /// OnOptionsItemSelected.
        /// </summary>
        private const int menuItemId = 1;

        /// <summary>
        /// Конструктор фрагмента
        /// </summary>
        public OnlineServicesCatalogFragment()
        {
            RetainInstance = false;
            HasOptionsMenu = true;
        }

        /// <summary>
        /// Tells the main menu that this screen is the services catalog.
        /// </summary>
        public Section Section
        {
            get
            {
                return Section.ServicesCatalog;
            }
        }

        /// <summary>
        /// Основной метод создания роли просмотра для этого фрагмента
        /// </summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_online_services_catalog, null);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Added in code rather than inflated; ShowAsAction.Always keeps the icon in the
            // toolbar.
            var searchItem = menu.Add(0, menuItemId, 0, "Search");
            searchItem.SetIcon(Resource.Drawable.search);
            searchItem.SetShowAsAction(ShowAsAction.Always);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if(item.ItemId == menuItemId)
            {
                ViewModel.OpenSearchCommand.Execute(null);
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Выполняет связывания ресурсов
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);
                _services = view.FindViewById<RecyclerView>(Resource.Id.services_recyclerview);

                // Without the list view or a context nothing is set up, including the view-model
                // subscriptions.
                if (_services != null)
                {
                    if (Context == null)
                    {
                        return;
                    }

                    var serviceLayoutManager = new LinearLayoutManager(Context);
                    _services.SetLayoutManager(serviceLayoutManager);
                    UpdateRecyclerViewDataSource();

                    if (ViewModel != null && ViewModel != _subscribedViewModel)
                    {
                        // These handlers are added once per view model and act on the current view.
                        _subscribedViewModel = ViewModel;
                        ViewModel.OnDataLoaded += (sender, e) =>
                        {
                            UpdateRecyclerViewDataSource();
                        };

                        ViewModel.PropertyChanged += (sender, args) =>
                        {
                            // Only changes to RegionNotSelected or RegionTitle refill the list;
                            // all other properties are ignored.
                            if(args.PropertyName.Equals("RegionNotSelected") || args.PropertyName.Equals("RegionTitle"))
                            {
                                UpdateRecyclerViewDataSource();
                            }
                        };
                    }
                }
            }
            catch(Exception e)
            {
                // Any exception during setup is traced and swallowed, and the view may be left
                // partly set up.
                MvxTrace.Trace(e.StackTrace);
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Cleared so that view-model handlers, which outlive the view, find no list and skip
            // the refill.
            _services = null;
        }

        /// <summary>
        /// Does nothing until the list, the view model and Passports all exist. The first call
        /// builds the adapter with the fragment's binding context, loads the items and returns.
        /// Later calls reuse an OnlineServiceAdapter and replace its items; an adapter of another
        /// type is left untouched.
        /// </summary>
        void UpdateRecyclerViewDataSource()
        {
            if (_services != null
                && ViewModel != null && ViewModel.Passports != null)
            {
                var adapter = _services.GetAdapter();

                if (adapter == null)
                {
                    var serviceAdapter = new OnlineServiceAdapter(ViewModel, (BindingContext as MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext)) { EnableHeader = true };
                    _services.SetAdapter(serviceAdapter);
                    serviceAdapter.SetItems(ViewModel.Passports);
                    return;
                }

                var onlineServiceAdapter = adapter as OnlineServiceAdapter;
                if (onlineServiceAdapter != null)
                {
                    onlineServiceAdapter.SetItems(ViewModel.Passports);
                }
            }
        }
    }
}
