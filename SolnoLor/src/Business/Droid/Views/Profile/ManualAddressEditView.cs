/*
 * Edits an address by hand, with a region switch and a Save action in the options menu. One
 * handler listens to PropertyChanged on both the view model and its Address object. When Address
 * is replaced, the handler subscribes to the new object, and on Address or
 * HasAnythingToSaveManually changes it calls SetCanSave. SetCanSave rebuilds the menu only after
 * the first OnCreateOptionsMenu call has set _dataInitialized. The menu enables Save straight from
 * HasAnythingToSaveManually. Back press runs CancelCommand and consumes the event.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views.Profile
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(ManualAddressEditViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class ManualAddressEditView : BusyCapableMvxFragment<ManualAddressEditViewModel>
	{
		private bool _dataInitialized;
		private bool _canSave;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.manual_address_edit, null);

			SwitchCompat switchCompat = view.FindViewById<SwitchCompat>(Resource.Id.swithRegion);
			// The switch starts checked, but IsInputManually is only written when the switch
			// changes, so this does not set it on the view model.
			switchCompat.Checked = true;
			switchCompat.CheckedChange += (sender, e) =>
			{
				if (ViewModel != null)
				{
					this.ViewModel.IsInputManually = e.IsChecked;
				}
			};

			ViewModel.PropertyChanged += OnPropertyChanged;
			if (ViewModel.Address != null)
				ViewModel.Address.PropertyChanged += OnPropertyChanged;
			this.HasOptionsMenu = true;

			return view;
		}

		/// <summary>
		/// Serves both sources: a sender that is the view model reports Address changes, and a
		/// sender that is the Address object reports HasAnythingToSaveManually.
		/// </summary>
		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(ViewModel.Address):
					if (ViewModel.Address != null)
						ViewModel.Address.PropertyChanged += OnPropertyChanged;
					// A null Address yields false, so Save is disabled until an address object
					// exists.
					SetCanSave(ViewModel != null && ViewModel.Address != null && ViewModel.Address.HasAnythingToSaveManually);
					break;
				// nameof yields just HasAnythingToSaveManually, which matches the property name
				// raised by the Address object.
				case nameof(ViewModel.Address.HasAnythingToSaveManually):
					SetCanSave(ViewModel != null && ViewModel.Address != null && ViewModel.Address.HasAnythingToSaveManually);
					break;
			}
		}

		/// <summary>
		/// Returning true stops the default back handling, so leaving the screen is left to
		/// CancelCommand.
		/// </summary>
		public override bool OnBackPressed()
		{
			ViewModel.CancelCommand.Execute();
			return true;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			if (!_dataInitialized)
			{
				_dataInitialized = true;
			}

			var item = menu.Add(StringResources.Save);
			item.SetActionView(Resource.Layout.save_menu_item);
			item.SetShowAsAction(ShowAsAction.Always);

			TextView saveTextView = item.ActionView.FindViewById<TextView>(Resource.Id.saveMenuItem);
			saveTextView.SetText(Resource.String.save_abbrevation);
			// Enabled is computed from the view model here rather than from _canSave, so each
			// rebuild reflects the current address.
			saveTextView.Enabled = ViewModel != null && ViewModel.Address != null && ViewModel.Address.HasAnythingToSaveManually;
			saveTextView.Click += (sender, e) =>
			{
				ViewModel.SaveCommand.Execute();
			};
		}

		/// <summary>
		/// Before the menu has been created once, invalidation is skipped; the first
		/// OnCreateOptionsMenu reads the current state anyway.
		/// </summary>
		private void SetCanSave(bool value = true)
		{
			if (this._dataInitialized)
			{
				this._canSave = value;
				ParentActivity.InvalidateOptionsMenu();
			}
		}
	}	
}
