/*
 * A fragment that lists ViewModel.Details.Places in a ListView through a ContactAdapter. The
 * adapter is refilled in three ways: when the view model raises OnDataLoaded, at once if
 * IsDataLoaded is already true when the view is built, and whenever a PropertyChanged event names
 * Details.
 */
using System.ComponentModel;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Acr.UserDialogs;
using Android.Widget;
using Android.Graphics;
using SolnoLor.Business.Droid.Extensions.ClassExts;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using Android.Animation;
using Android.Views.Animations;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Common.Helpers;
using MvvmCross.Droid.Views;
using Uri = Android.Net.Uri;
using MvvmCross;

namespace SolnoLor.Business.Droid.Views
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.CatalogSubserviceContactsView")]
	public class CatalogSubserviceContactsView : BusyCapableMvxFragment<CatalogSubserviceContactsViewModel>
	{
		private ListView _contactsListView;
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.fragment_catalog_subservice_contacts, null);
			_contactsListView = view.FindViewById<ListView>(Resource.Id.contacts_listView);
			// The adapter is kept on the ListView and fetched back with a cast each time items are
			// set.
			_contactsListView.Adapter = new Business.Droid.Extensions.ContactAdapter(this);

			// Subscribing before the IsDataLoaded check means a load that finishes right after the
			// check still reaches the list; the check covers data loaded before this view existed.
			ViewModel.OnDataLoaded += delegate { (_contactsListView.Adapter as Business.Droid.Extensions.ContactAdapter).SetItems(ViewModel.Details.Places); };
			if (ViewModel.IsDataLoaded) (_contactsListView.Adapter as Business.Droid.Extensions.ContactAdapter).SetItems(ViewModel.Details.Places);

			ViewModel.PropertyChanged += OnViewModelPropertyChanged;

			return view;

		}

		/// <summary>
		/// Only a change to Details refills the list, and Details must then be non-null since
		/// Places is read from it; other property names are ignored.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(ViewModel.Details):
					(_contactsListView.Adapter as Business.Droid.Extensions.ContactAdapter).SetItems(ViewModel.Details.Places);
					break;
				default: break;
			}
		}
	}
}
