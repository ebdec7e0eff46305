/*
 * Hosts an agency list under the fragment's own toolbar, with a burger button that opens and
 * closes the root activity's left drawer. When the layout is built, the fragment binds its views,
 * wires the burger and its badge, and starts watching the view model. Each change to Items
 * switches between the list and an empty placeholder. SetupToolbar swaps the activity's toolbar
 * for the fragment's own and hides the burger on landscape tablets, which is the same case where
 * OnClickBurger skips its wiring.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.Business.ViewModels.Kno.Agency;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using Section = SolnoLor.Common.ViewModels.Common.Section;

namespace SolnoLor.Business.Droid.Views.Kno
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.kno.KnoAgencyListView")]
    public class KnoAgencyListView : BusyCapableMvxFragment<KnoAgencyListViewModel>, IMainMenuItem
    {
        [BindView(Resource.Id.externalBurgerMenu)]
        protected FrameLayout BurgerContainer { get; set; }

        [BindView(Resource.Id.badge)]
        protected TextView Badge { get; set; }

        [BindView(Resource.Id.fragmentToolbar)]
        protected Android.Support.V7.Widget.Toolbar FragmentToolbar { get; set; }

        [BindView(Resource.Id.toolbarTitle)]
        protected TextView ToolbarTitle { get; set; }

        [BindView(Resource.Id.knoListAgencyList)]
        protected RecyclerView ListView { get; set; }

        [BindView(Resource.Id.knoEmptyLayout)]
        protected ViewGroup EmptyView { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var ignore = base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.KnoAgencyListLayout, null);
            Cheeseknife.Bind(this, view);

            // Must follow Bind, because it uses BurgerContainer, FragmentToolbar and Badge.
            OnClickBurger();

            ViewModel.PropertyChanged += OnPropertyChanged;

            return view;
        }

        public Section Section => Section.KnoAgencyList;

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case (nameof(ViewModel.Items)):
                    // Null and empty lists both show the placeholder and hide the list; any other
                    // list does the reverse.
                    bool isEmpty = ViewModel.Items.IsNullOrEmpty();
                    EmptyView.Visibility = isEmpty ? ViewStates.Visible : ViewStates.Gone;
                    ListView.Visibility = isEmpty ? ViewStates.Gone : ViewStates.Visible;
                    break;
            }
        }

        private void OnClickBurger()
        {
            // This is taken before the type check below. It is null when the host is not a
            // RootView, but in that case the method returns before using it.
            var rootView = ParentActivity as RootView;

            // On a landscape tablet the burger is hidden by SetupToolbar, so no click handler,
            // drawer toggle or badge text is set up here.
            if ((AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape) || !(ParentActivity is RootView))
            {
                return;
            }

            // Flips the left drawer: a closed drawer opens and an open one closes.
            BurgerContainer.Click += (object sender, EventArgs e) =>
            {
                if (!rootView.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                {
                    rootView.DrawerLayout.OpenDrawer((int)GravityFlags.Left);
                }
                else
                {
                    rootView.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
                }
            };

            // The toggle is built with its drawer indicator off, then registered as a drawer
            // listener and synced to the drawer's current state.
            var toggle = new CustomActionBarDrawerToggle(
                ParentActivity,
                rootView.DrawerLayout,
                FragmentToolbar,
                Resource.String.open_drawer,
                Resource.String.close_drawer)
                {
                    DrawerIndicatorEnabled = false
                };

            var drawerLayoutListener = rootView.DrawerLayout;
            drawerLayoutListener?.AddDrawerListener(toggle);
            toggle.SyncState();

            // Posted so the check runs after pending work on the drawer's queue; a drawer that is
            // still open then closes as this list appears.
            rootView.DrawerLayout.Post(() =>
            {
                if (rootView.DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
                {
                    rootView.DrawerLayout.CloseDrawer((int)GravityFlags.Left);
                }
            });

            UpdateBurgerBadge();
        }

        private void UpdateBurgerBadge()
        {
            // A count of zero hides the badge; any other count shows it.
            Utils.SetBooleanVisibility(Badge, ViewModel.BadgeContainer.TotalCount != 0);
            // Counts of 100 or more read 99+. For example, 150 gives 99+ while 42 gives 42.
            var text = "99+";
            if (ViewModel.BadgeContainer.TotalCount < 100)
            {
                text = ViewModel.BadgeContainer.TotalCount.ToString();
            }

            Badge.Text = text;
        }

        public override void SetupToolbar()
        {
            // The fragment's own toolbar becomes the support action bar. Its built-in title is
            // turned off because ToolbarTitle carries the page title.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.SetSupportActionBar(FragmentToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            Utils.SetBooleanVisibility(BurgerContainer, !AppCondition.Instance.IsTablet || !AppCondition.Instance.IsLandscape);

            ToolbarTitle.Text = GetPageTitle();
        }
    }
}
