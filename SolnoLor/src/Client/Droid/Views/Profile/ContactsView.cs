/*
 * Edits contact data from ContactsViewModel, with one switch for whether the addresses are the
 * same and a Save action in the options menu. The switch and IsAddressesIsSame are kept in step by
 * hand: the checked listener writes the view model, and PropertyChanged writes the switch. CanSave
 * changes rebuild the menu only after it has been built once, which _dataInitialized tracks.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ContactsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.profile.ContactsView")]
    public class ContactsView : BusyCapableMvxFragment<ContactsViewModel>, CompoundButton.IOnCheckedChangeListener
    {

        SwitchCompat _adressesIsSameSwitch;
        /// <summary>
        /// Becomes true on the first OnCreateOptionsMenu call, and until then SetCanSave does
        /// nothing.
        /// </summary>
        bool _dataInitialized;
        /// <summary>
        /// Only stored, since the menu reads ViewModel.CanSave directly.
        /// </summary>
        private bool _canSave;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.contacts, null);

            _adressesIsSameSwitch = view.FindViewById<SwitchCompat>(Resource.Id.addresses_is_same_switch);

            ViewModel.PropertyChanged += HandlePropertyChanged;

            // The listener is set before Checked, so an initial value that differs is written back
            // to the view model. The loop ends because setting Checked to its current value raises
            // no change.
            _adressesIsSameSwitch.SetOnCheckedChangeListener(this);
            _adressesIsSameSwitch.Checked = ViewModel.IsAddressesIsSame;
            HasOptionsMenu = true;

            return view;
        }

        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            if (_adressesIsSameSwitch == buttonView)
            {
                ViewModel.IsAddressesIsSame = isChecked;
            }
        }

        void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // nameof keeps these labels tied to the view model's property names.
                case nameof(ViewModel.CanSave):
                    SetCanSave(ViewModel.CanSave);
                    break;
                case nameof(ViewModel.IsAddressesIsSame):
                    _adressesIsSameSwitch.Checked = ViewModel.IsAddressesIsSame;
                    break;
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            if (!_dataInitialized)
            {
                _dataInitialized = true;
            }

            var mi = menu.Add(StringResources.Save);

            mi.SetActionView(Resource.Layout.save_action_view);
            mi.SetShowAsAction(ShowAsAction.Always);

            var textView = mi.ActionView.FindViewById<TextView>(Resource.Id.menuSave);
            textView.SetText(Resource.String.save_form);
            // The enabled state comes from the view model each time the menu is rebuilt.
            textView.Enabled = ViewModel.CanSave;

            textView.Click += (sender, e) =>
            {
                ViewModel.SaveCommand.Execute(null);
            };
        }

        void SetCanSave(bool value = true)
        {
            if (_dataInitialized)
            {
                _canSave = value;
                // Invalidation makes OnCreateOptionsMenu run again with the new CanSave.
                ParentActivity.InvalidateOptionsMenu();
            }
        }
    }
}
