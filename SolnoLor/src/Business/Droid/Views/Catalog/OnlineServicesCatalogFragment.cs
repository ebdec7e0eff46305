/*
 * Shows the online-service passports of an OnlineServicesCatalogViewModel in a RecyclerView.
 * OnViewCreated sets up the list, fills it and subscribes to the view model. The subscription
 * happens only when the view model differs from the one already subscribed, and the lambda
 * handlers are kept for the fragment's lifetime. Every refresh goes through
 * UpdateRecyclerViewDataSource. On the first call with data, it creates the header-enabled
 * adapter; after that it reuses the adapter. It does nothing while the RecyclerView is null, and
 * OnDestroyView sets it to null, so handlers that fire without a view are harmless.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using Application = Android.App.Application;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using Android.Support.V4.View;
using SolnoLor.Business.Droid.Helpers;
using Android.Support.V4.Widget;
using Android.Text;
using SolnoLor.Common.Business.ViewModels.Catalog;
using static SolnoLor.Common.ViewModels.Base.BusyCapableViewModel;
using SolnoLor.Business.Droid.Views.Interface;
using Android.Support.Design.Widget;
using CheeseBind;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.ContentProviders;

namespace SolnoLor.Business.Droid.Views.Catalog
{
    /// <summary>
    /// Declares that this fragment is shown in content_frame under a RootViewModel host, with
    /// OnlineServicesCatalogViewModel as its view model.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame,
        ViewModelType = typeof(OnlineServicesCatalogViewModel))]
    [Register("solnolor.business.droid.views.OnlineServicesCatalogFragment")]
    public class OnlineServicesCatalogFragment : MvxFragment<OnlineServicesCatalogViewModel>
    {
        #region fields
        private RecyclerView _services;
        /// <summary>
        /// Remembers which view-model instance already has handlers, so recreating the view does
        /// not add duplicate subscriptions.
        /// </summary>
        private OnlineServicesCatalogViewModel _subscribedViewModel;

        #endregion

        #region overriden methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.OnlineServicesCatalogView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);
                _services = view.FindViewById<RecyclerView>(Resource.Id.ServicesRecyclerView);
                if (_services != null)
                {
                    // Without a Context, the list gets no layout manager, no data and no
                    // subscriptions.
                    if (Context == null)
                        return;

                    LinearLayoutManager linearLayoutManager = new LinearLayoutManager(Context);
                    _services.SetLayoutManager(linearLayoutManager);
                    // Fills the list at once if Passports is already loaded; otherwise the
                    // handlers below fill it later.
                    UpdateRecyclerViewDataSource();

                    if (ViewModel != null && ViewModel != _subscribedViewModel)
                    {
                        // These handlers are added once per view model and act on the current view.
                        _subscribedViewModel = ViewModel;
                        // The lambdas read _services when they run, so after recreation they
                        // refresh the new view rather than the old one.
                        ViewModel.OnDataLoaded += (sender, e) =>
                        {
                            UpdateRecyclerViewDataSource();
                        };

                        ViewModel.PropertyChanged += (sender, args) =>
                        {
                            // A change of region, or of its selected state, reloads the passports
                            // into the list.
                            if (args.PropertyName.Equals("RegionNotSelected") || args.PropertyName.Equals("RegionTitle"))
                            {
                                UpdateRecyclerViewDataSource();
                            }
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed and only its stack trace is traced, so the view can
                // stay partly set up.
                MvxTrace.Trace(ex.StackTrace);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel.Activated();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Clearing the field turns the still-subscribed handlers into no-ops until a new view
            // is created.
            _services = null;
        }
        #endregion

        #region methods
        private void UpdateRecyclerViewDataSource()
        {
            if (_services != null)
            {
                if (ViewModel?.Passports != null)
                {
                    // A newly inflated RecyclerView has no adapter, so the first refresh after
                    // each view creation builds one bound to the current binding context.
                    var currentAdapter = _services.GetAdapter();
                    if (currentAdapter == null)
                    {
                        OnlineServiceAdapter adapter = new OnlineServiceAdapter(ViewModel, BindingContext as IMvxAndroidBindingContext)
                        {
                            EnableHeader = true
                        };
                        _services.SetAdapter(adapter);
                        adapter.SetItems(ViewModel.Passports);
                    }
                    else
                    {
                        // An adapter of any other type is left untouched.
                        if (currentAdapter is OnlineServiceAdapter serviceAdapter)
                        {
                            serviceAdapter.SetItems(ViewModel.Passports);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
