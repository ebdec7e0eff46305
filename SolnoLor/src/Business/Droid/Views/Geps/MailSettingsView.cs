/*
 * Edits mail settings: a recycler view lists the view model's Addresses through a
 * MailSettingsAdapter that is created once data loads. A save menu item is enabled by CanSave and
 * runs SaveCommand when tapped. While CanSave is true the toolbar shows a cross instead of the
 * back arrow, and back cancels the edits instead of leaving. View-model events, subscribed in
 * OnCreateView, rebuild the items, the menu or the icon.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Geps;

namespace SolnoLor.Business.Droid.Views.Geps
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(MailSettingsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.geps.MailSettingsView")]
    public class MailSettingsView : BusyCapableMvxFragment<MailSettingsViewModel>, View.IOnClickListener
    {
        private RecyclerView _mailSettingsRecyclerView;
        private bool _canSave = false;
        private TextView _saveView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is replaced by the binding-inflated layout, which is what the fragment
            // returns.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.fragment_mail_settings, null);
            HasOptionsMenu = true;
            InitRecyclerView(view);

            MailSettingsVM.OnDataLoaded += (sender, e) =>
            {
                CreateOrUpdateAdapter();
            };
            MailSettingsVM.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("BannerText") || e.PropertyName.Equals("IsOnlineDeliveryEnabled"))
                {
                    _mailSettingsRecyclerView.GetAdapter();
                }

                // Address changes refill the list only after loading; the first fill comes from
                // OnDataLoaded.
                if (e.PropertyName.Equals("Addresses") && MailSettingsVM.IsDataLoaded)
                {
                    CreateOrUpdateAdapter();
                }

                // Rebuilding the options menu re-reads CanSave into the save button's Enabled
                // state.
                if (e.PropertyName.Equals("CanSave"))
                {
                    ParentActivity.InvalidateOptionsMenu();
                }

                if (e.PropertyName.Equals("IsDataModified"))
                {
                    InvalidateBackButton();
                }
            };

            return view;
        }

        public override void OnPause()
        {
            base.OnPause();
            // Puts the back arrow back when leaving, since InvalidateBackButton may have shown the
            // cross.
            ParentActivity?.Toolbar?.SetNavigationIcon(Resource.Drawable.back_arrow);
        }

        public override void OnStart()
        {
            base.OnStart();
            InvalidateBackButton();
        }

        /// <summary>
        /// OnClick passes false right after saving, so the menu and the icon refresh at once.
        /// </summary>
        void SetCanSave(bool value = true)
        {
            _canSave = value;
            ParentActivity.InvalidateOptionsMenu();
            InvalidateBackButton();
        }

        void InvalidateBackButton()
        {
            // A missing view model counts as nothing to save.
            if (MailSettingsVM == null || !MailSettingsVM.CanSave)
            {
                ParentActivity.Toolbar.SetNavigationIcon(Resource.Drawable.back_arrow);
            }
            else
            {
                ParentActivity.Toolbar.SetNavigationIcon(Resource.Drawable.cross);
            }
        }

        /// <summary>
        /// With savable edits, back runs CancelEditCommand, hides the keyboard and stays; otherwise
        /// it navigates normally. Either way the press is reported as handled.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (MailSettingsVM.CanSave)
            {
                MailSettingsVM.CancelEditCommand.Execute(null);

                HideKeyboard();

                InvalidateBackButton();
            }
            else
            {
                base.OnBackPressed();
            }

            return true;
        }

        private void NotyfyAdapterAllItemsChanged()
        {
            var adapter = _mailSettingsRecyclerView.GetAdapter();
            adapter?.NotifyDataSetChanged();
        }

        private MailSettingsViewModel MailSettingsVM
        {
            get { return base.ViewModel; }
        }

        private void InitRecyclerView(View view)
        {
            _mailSettingsRecyclerView =
                view.FindViewById<RecyclerView>(Resource.Id.mail_settings_recycle_view);
            LinearLayoutManager layoutManager = new LinearLayoutManager(ParentActivity);
            _mailSettingsRecyclerView.SetLayoutManager(layoutManager);
        }

        /// <summary>
        /// Reuses the adapter already attached, creating one with header and footer only on first
        /// use. Null Addresses leave the current items in place.
        /// </summary>
        private void CreateOrUpdateAdapter()
        {
            MailSettingsAdapter adapter = (MailSettingsAdapter)this._mailSettingsRecyclerView
                .GetAdapter();
            if (adapter == null)
            {
                adapter = new MailSettingsAdapter(MailSettingsVM)
                {
                    EnableHeader = true,
                    EnableFooter = true
                };
                this._mailSettingsRecyclerView.SetAdapter(adapter);
            }

            if (MailSettingsVM.Addresses != null)
            {
                adapter.SetItems(MailSettingsVM.Addresses);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // The save item uses a custom action view whose label is replaced by the update
            // string.
            IMenuItem saveItem = menu.Add(StringResources.Save);

            saveItem.SetActionView(Resource.Layout.fragment_profile_save);
            saveItem.SetShowAsAction(ShowAsAction.Always);

            _saveView = saveItem.ActionView.FindViewById<TextView>(Resource.Id.menu_save);
            _saveView.Enabled = MailSettingsVM.CanSave;
            _saveView.SetText(Resource.String.update);

            // Registers the fragment as the click listener only when the view has none, so OnClick
            // handles the save tap.
            if (!_saveView.HasOnClickListeners)
                _saveView.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.menu_save)
            {
                MailSettingsVM.SaveCommand.Execute(null);
                // Save taps go through OnClick; the ID check ignores any other view.
                SetCanSave(false);
                HideKeyboard();
            }
        }
    }
}
