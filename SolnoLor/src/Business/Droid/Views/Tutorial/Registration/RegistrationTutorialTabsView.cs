/*
 * Hosts the registration tutorial as tabs over a ViewPager, with one items page per entry in
 * ViewModel.Tabs. OnCreateView binds the layout, wraps it in a FixedTabLayout, and builds the tab
 * titles and pager pages in the same Tabs order. OnStart tints the status bar, restores the
 * selected page from ViewModel.SelectedRegistartionTutorialTabType, and only then attaches the tab
 * and page listeners. OnStop detaches the listeners and resets the status bar. Tapping a tab moves
 * the pager, and each page selection writes the tab type back to the view model and marks the
 * matching tab.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.CustomView;
using SolnoLor.Common.Business.ViewModels.Tutorial.Registration;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork.RegistrationIP;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Tutorial.Registration;
using System.Linq;

namespace SolnoLor.Business.Droid.Views.Tutorial.Registration
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(RegistrationTutorialTabsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Android.Runtime.Register("solnolor.business.droid.views.tutorial.registration.RegistrationTutorialTabsView")]
    public class RegistrationTutorialTabsView : BusyCapableMvxFragment<RegistrationTutorialTabsViewModel>,
        FixedTabLayout.IOnTabSelectedListener,
        ViewPager.IOnPageChangeListener
    {
        [BindView(Resource.Id.toolbar)]
        private Android.Support.V7.Widget.Toolbar _toolbar;
        [BindView(Resource.Id.viewpager)]
        private ViewPager _viewPager;

        /// <summary>
        /// Built by hand from the inflated root rather than bound, so it exists only after
        /// OnCreateView.
        /// </summary>
        private FixedTabLayout _fixedTabLayout;

        private RegistrationTutorialTabsAdapter _tabAdapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var ignore = this.BindingInflate(Resource.Layout.RegistrationTutorialTabsView, null);
            Cheeseknife.Bind(this, ignore);

            _fixedTabLayout = new FixedTabLayout(Resource.Layout.TutorialTabLayout, ignore);

            Setup();

            return ignore;
        }

        public override void SetupToolbar()
        {
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.SetSupportActionBar(_toolbar);
            ParentActivity.SupportActionBar.Title = GetPageTitle();
            ParentActivity.SupportActionBar.SetHomeButtonEnabled(true);
            ParentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ParentActivity.SupportActionBar.SetDisplayShowHomeEnabled(true);
            ParentActivity.SupportActionBar.SetShowHideAnimationEnabled(false);
            ParentActivity.SupportActionBar.SetDisplayUseLogoEnabled(false);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(true);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Listeners are attached after SetupCurrentPage, so restoring the saved page does not
            // call back into OnPageSelected or OnTabSelected.
            ChangeStatusBarColor(Resource.Color.colorGisStatusBarPrimary);
            SetupCurrentPage();
            _fixedTabLayout.SetOnTabSelectedListener(this);
            _viewPager.AddOnPageChangeListener(this);
        }

        public override void OnStop()
        {
            _fixedTabLayout.RemoveOnTabSelectedListener();
            _viewPager.RemoveOnPageChangeListener(this);
            // Undoes the tint set in OnStart; OnDestroy resets the color once more.
            ChangeStatusBarColorToDefault();
            base.OnStop();
        }

        public override void OnDestroy()
        {
            ChangeStatusBarColorToDefault();
            base.OnDestroy();
        }

        public void OnTabReselected(int index)
        {
        }

        public void OnTabSelected(int index)
        {
            // This is an animated move, and the pager then reports the new page through
            // OnPageSelected, which updates the view model.
            _viewPager.SetCurrentItem(index, true);
        }

        public void OnPageScrollStateChanged(int state)
        {

        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageSelected(int position)
        {
            // Keeps the view model's selection in step with swipes, so the next OnStart restores
            // the same page. For example, swiping to page 1 stores ReceptionItemsForRegistartion.
            ViewModel.SelectedRegistartionTutorialTabType = IndexToRegistartionTutorialTabType(position);
            _fixedTabLayout.SelectTab(position);
        }

        private void Setup()
        {
            SetupTabs();
            SetupPager();
        }

        private void SetupTabs()
        {
            var index = 0;
            // Tab indexes follow ViewModel.Tabs order, the same order SetupPager uses for pages,
            // so tab i and page i match.
            foreach(var tab in ViewModel.Tabs)
            {
                _fixedTabLayout.InitTab(index, tab.Title);
                index++;
            }
        }

        private void SetupPager()
        {
            // Each tab gets a fresh items view model carrying its TabType. It also gets a page
            // entry, tagged with that type's name, that creates a RegistrationTutorialItemsView
            // for it.
            var registartionTabs = ViewModel.Tabs
              .Select(tab => new
              {
                  tab,
                  vm = new RegistrationTutorialItemsViewModel { RegistartionTutorialTabType = tab.TabType }
              })
              .Select(a => new MvxCachingFragmentStatePagerAdapter.FragmentInfo(a.tab.TabType.ToString(), typeof(RegistrationTutorialItemsView), a.vm))
              .ToList();

            // ChildFragmentManager makes the item pages nested fragments owned by this fragment.
            _tabAdapter = new RegistrationTutorialTabsAdapter(Activity, ChildFragmentManager, registartionTabs);
            _viewPager.Adapter = _tabAdapter;
        }

        private void SetupCurrentPage()
        {
            _fixedTabLayout.SelectTab(RegistrationTutorialTabTypeToIndex(ViewModel.SelectedRegistartionTutorialTabType));
            // Moves without animation, so the restored page appears directly.
            _viewPager.SetCurrentItem(RegistrationTutorialTabTypeToIndex(ViewModel.SelectedRegistartionTutorialTabType), false);
        }

        /// <summary>
        /// The index mapping is fixed: 1 maps to ReceptionItemsForRegistartion, and 0 or any other
        /// index, such as 2, maps to AllItemsForRegistartion. It agrees with the pager only if
        /// ViewModel.Tabs lists those two types in that order.
        /// </summary>
        private RegistartionTutorialTabType IndexToRegistartionTutorialTabType(int index)
        {
            switch (index)
            {
                case 0:
                    return RegistartionTutorialTabType.AllItemsForRegistartion;
                case 1:
                    return RegistartionTutorialTabType.ReceptionItemsForRegistartion;
                default:
                    return RegistartionTutorialTabType.AllItemsForRegistartion;
            }
        }

        /// <summary>
        /// Inverse of the mapping above, in which any other tab type falls back to page 0.
        /// </summary>
        private int RegistrationTutorialTabTypeToIndex(RegistartionTutorialTabType registartionTutorialTabType)
        {
            switch (registartionTutorialTabType)
            {
                case RegistartionTutorialTabType.AllItemsForRegistartion:
                    return 0;
                case RegistartionTutorialTabType.ReceptionItemsForRegistartion:
                    return 1;
                default:
                    return 0;
            }
        }

        
    }
}
