/*
 * Shows a settings screen with one switch that edits the view model's OnlyOnlineServices flag,
 * reachable from both the authorized and unauthorized hosts. The switch is filled from the model
 * on resume, reports changes back only while the fragment is resumed, and loses its listener when
 * the view is destroyed.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using Plugin.Settings.Abstractions;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Search;

namespace SolnoLor.Client.Droid.Views.Search
{
    [MvxFragment(typeof(RootViewModel),
      Resource.Id.content_frame,
      false,
      ViewModelType = typeof(SearchSettingsViewModel),
      AddToBackStack = true,
      IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel),
       Resource.Id.content_frame,
       false,
       ViewModelType = typeof(SearchSettingsViewModel),
       AddToBackStack = true,
       IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.search.SearchSettingsView")]
    public class SearchSettingsView : BusyCapableMvxFragment<SearchSettingsViewModel>, CompoundButton.IOnCheckedChangeListener
    {
        [BindView(Resource.Id.onlyOnlineServices)]
        SwitchCompat OnlyOnlineServicesSwitch;
        /// <summary>
        /// Guards OnCheckedChanged so switch changes while the fragment is not resumed never reach
        /// the view model.
        /// </summary>
        bool _isResumed = false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var ignored = this.BindingInflate(Resource.Layout.search_settings__layout, null);

            Cheeseknife.Bind(this, ignored);
            OnlyOnlineServicesSwitch.SetOnCheckedChangeListener(this);
            return ignored;
        }

        public override void OnResume()
        {
            base.OnResume();
            _isResumed = true;
            // The flag is already true here, so this programmatic change fires OnCheckedChanged
            // and writes the same value back.
            OnlyOnlineServicesSwitch.Checked = ViewModel.OnlyOnlineServices;
        }

        public override void OnPause()
        {
            base.OnPause();
            _isResumed = false;
        }

        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            if (_isResumed)
            {
                ViewModel.OnlyOnlineServices = isChecked;
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Detaches this fragment from the switch that belongs to the destroyed view.
            OnlyOnlineServicesSwitch.SetOnCheckedChangeListener(null);
        }
    }
}
