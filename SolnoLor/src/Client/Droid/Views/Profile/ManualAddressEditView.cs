/*
 * Lets the user enter an address by hand, with a Save action whose enabled state follows the view
 * model's Address.HasAnythingToSaveManually. One handler listens to both the view model and its
 * current Address and invalidates the options menu on relevant changes. Each menu build then
 * recomputes whether Save is enabled. A switch that starts checked pushes its state into
 * IsInputManually, and back presses run the cancel command.
 */
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views.Profile
{
	[MvvmCross.Droid.Shared.Attributes.MvxFragment(typeof(Common.ViewModels.RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ManualAddressEditViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class ManualAddressEditView
		: BusyCapableMvxFragment<ManualAddressEditViewModel>
	{
        private bool _dataInitialized = false;
        private bool _canSave = false;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			var view1 = this.BindingInflate(Resource.Layout.view_manual_address_edit, null);

            var switcher = view1.FindViewById<Android.Support.V7.Widget.SwitchCompat>(Resource.Id.manually_switch);
            switcher.Checked = true;
            switcher.CheckedChange += (sender, e) =>
                {
                    if (ViewModel != null)
                    {
                        ViewModel.IsInputManually = e.IsChecked;
                    }
                };
            
            ViewModel.PropertyChanged += OnPropertyChanged;
            if (ViewModel.Address != null)
            {
                ViewModel.Address.PropertyChanged += OnPropertyChanged;
            }

			HasOptionsMenu = true;

            return view1;
		}

        /// <summary>
        /// Events from the view model and from the address reach this one handler and are told
        /// apart only by property name. When Address is replaced, the new address is subscribed
        /// too, so its HasAnythingToSaveManually changes keep arriving here.
        /// </summary>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Address":
                    if (ViewModel.Address != null)
                    {
                        ViewModel.Address.PropertyChanged += OnPropertyChanged;
                    }
                    SetCanSave(ViewModel != null && ViewModel.Address != null && ViewModel.Address.HasAnythingToSaveManually);
                    break;
                case "HasAnythingToSaveManually":
                    SetCanSave(ViewModel != null && ViewModel.Address != null && ViewModel.Address.HasAnythingToSaveManually);
                    break;
            }
        }

		/// <summary>
		/// Consumes the back press by running the view model's cancel command instead of the base
		/// back handling.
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

			IMenuItem saveItem = menu.Add(StringResources.Save);
			saveItem.SetActionView(Resource.Layout.menu_list_item_action_text);
			saveItem.SetShowAsAction(ShowAsAction.Always);

			var saveTextView = saveItem.ActionView.FindViewById<TextView>(Resource.Id.title_text_view);
			saveTextView.SetText(Resource.String.Action_Save);
            // Enabled is recomputed from the view model on every menu build. A null view model or
            // a null address leaves Save disabled.
            saveTextView.Enabled = ViewModel != null && ViewModel.Address != null && ViewModel.Address.HasAnythingToSaveManually;
			saveTextView.Click += (sender, e) =>
			{
				ViewModel.SaveCommand.Execute();
			};
		}

        /// <summary>
        /// Does nothing until the first OnCreateOptionsMenu has set _dataInitialized, so property
        /// changes that arrive before the menu exists do not invalidate it.
        /// </summary>
        private void SetCanSave(bool value = true)
        {
            if (!_dataInitialized)
            {
                return;
            }

            _canSave = value;
            ParentActivity.InvalidateOptionsMenu();
        }
    }
}
