/*
 * Shows a subservice's contact places in a list backed by ContactAdapter, and refills the adapter
 * from ViewModel.Details.Places whenever new data arrives. OnCreateView inflates the bound layout
 * and attaches the adapter. It then refreshes the adapter from three sources: the OnDataLoaded
 * event, an immediate fill when data is already loaded, and PropertyChanged for Details.
 */
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.CatalogSubserviceContactsView")]
    public class CatalogSubserviceContactsView : BusyCapableMvxFragment<CatalogSubserviceContactsViewModel>
    {
        /// <summary>
        /// Kept as a field so the event handlers can still reach the adapter after OnCreateView has
        /// returned.
        /// </summary>
        ListView _contactsListView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.fragment_catalog_subservice_contacts, null);
            _contactsListView = view.FindViewById<ListView>(Resource.Id.contacts_list);
            _contactsListView.Adapter = new ContactAdapter(this);

            ViewModel.OnDataLoaded += (sender, e) => {
                (_contactsListView.Adapter as ContactAdapter).SetItems(ViewModel.Details.Places);
            };

            // Covers data that finished loading before this view was created, when OnDataLoaded
            // has already fired.
            if (ViewModel.IsDataLoaded) {
                (_contactsListView.Adapter as ContactAdapter).SetItems(ViewModel.Details.Places);
            }

            ViewModel.PropertyChanged += OnViewModelPropertyChanged;

            return view;
        }

        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only a change to Details refills the list, and other property names are ignored.
                case nameof(CatalogSubserviceContactsViewModel.Details):
                    (_contactsListView.Adapter as ContactAdapter).SetItems(ViewModel.Details.Places);
                    break;
            }
        }
    }
}
