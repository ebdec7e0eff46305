/*
 * Lists mail-settings addresses in a RecyclerView and keeps the toolbar and options menu in step
 * with the view model. OnCreateView inflates the layout, sets up the list and subscribes to the
 * view model. The load event, and an Addresses change after loading, create or refresh the
 * adapter. A CanSave change rebuilds the options menu, and an IsDataModified change resets the
 * back icon. The adapter is created once and reused, receiving new items on later updates.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Autofac;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Geps;
using Fragment = MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute;
using ViewGroup = Android.Views.ViewGroup;

namespace SolnoLor.Client.Droid.Views.Geps
{
    [Fragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(MailSettingsViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    public class MailSettingsView : BusyCapableMvxFragment<MailSettingsViewModel>
    {
        private RecyclerView _mailSettingsRecyclerView;
        private bool _canSave;
        private TextView _saveView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.Geps_mail_settings_list, null);
            // The host activity only includes this fragment in its options menu when this is set;
            // InvalidateOptionsMenu then rebuilds that menu.
            HasOptionsMenu = true;

            InitRecyclerView(view);

            MailSettingsVM.OnDataLoaded += (sender, e) => { CreateOrUpdateAdapter(); };

            MailSettingsVM.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("BannerText") || e.PropertyName.Equals("IsOnlineDeliveryEnabled"))
                {
                    _mailSettingsRecyclerView.GetAdapter();
                }

                // Address changes are ignored until data is loaded; before that, the OnDataLoaded
                // handler builds the adapter.
                if (e.PropertyName.Equals("Addresses") && MailSettingsVM.IsDataLoaded)
                {
                    CreateOrUpdateAdapter();
                }
                else if (e.PropertyName.Equals("CanSave"))
                {
                    ParentActivity.InvalidateOptionsMenu();
                }
                else if (e.PropertyName.Equals("IsDataModified"))
                {
                    InvalidateBackButton();
                }
            };

            return view;
        }

        public override void OnPause()
        {
            base.OnPause();
            // Restores the left-arrow navigation icon on pause; the null checks cover a detached
            // activity or a missing toolbar.
            ParentActivity?.Toolbar?.SetNavigationIcon(Resource.Drawable.left_arrow);
        }

        public override void OnStart()
        {
            base.OnStart();
            InvalidateBackButton();
        }

        private void SetCanSave(bool value = true)
        {
            _canSave = value;
            ParentActivity.InvalidateOptionsMenu();
            InvalidateBackButton();
        }

        private void InvalidateBackButton()
        {
            ParentActivity.Toolbar.SetNavigationIcon(Resource.Drawable.left_arrow);
        }

        private void NotyfyAdapterAllItemsChanged()
        {
            _mailSettingsRecyclerView.GetAdapter()?.NotifyDataSetChanged();
        }

        private MailSettingsViewModel MailSettingsVM => ViewModel;

        private void InitRecyclerView(View view)
        {
            _mailSettingsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.mailSettingsList);
            // The default LinearLayoutManager gives a vertical, top-down list.
            var layout = new LinearLayoutManager(ParentActivity);
            _mailSettingsRecyclerView.SetLayoutManager(layout);
        }

        /// <summary>
        /// The adapter is made on the first call, with header and footer rows enabled, and reused
        /// after that. A null Addresses leaves its current items in place.
        /// </summary>
        private void CreateOrUpdateAdapter()
        {
            var adapter = (MailSettingsAdapter) _mailSettingsRecyclerView.GetAdapter();
            if (adapter == null)
            {
                adapter = new MailSettingsAdapter(MailSettingsVM) {EnableHeader = true, EnableFooter = true};
                _mailSettingsRecyclerView.SetAdapter(adapter);
            }

            if (MailSettingsVM.Addresses != null) adapter.SetItems(MailSettingsVM.Addresses);
        }
    }
}
