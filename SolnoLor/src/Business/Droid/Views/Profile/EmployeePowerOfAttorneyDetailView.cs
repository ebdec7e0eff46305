/*
 * Shows one employee power of attorney in a bound layout with this screen's own toolbar. Values
 * reach the layout through MvvmCross bindings from BindingInflate. OnStart subscribes to the view
 * model's PropertyChanged and OnStop unsubscribes and hides the keyboard, but the handler logs
 * exceptions only and reacts to no property yet.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Common.ViewModels;
using SolnoLor.Business.Droid.Views.Base;
using System.ComponentModel;
using System;
using Android.Provider;
using MvvmCross.Platform.Droid.Platform;
using Android.Util;
using Android.Content.PM;
using Android.Content.Res;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views.Profile
{
    /// <summary>
    /// Hosted in content_frame under RootViewModel, added to the back stack and cacheable, like the
    /// other profile screens.
    /// </summary>
    [MvxFragmentAttribute(typeof (RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (EmployeePowerOfAttorneyDetailViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class EmployeePowerOfAttorneyDetailView : BusyCapableMvxFragment<EmployeePowerOfAttorneyDetailViewModel>
    {
        private const string TAG = "EmployeeEditView";

        [BindView(Resource.Id.page_title)]
        protected TextView ToolbarTitle { get; set; }

        [BindView(Resource.Id.toolbar)]
        protected Android.Support.V7.Widget.Toolbar EmployeeToolbar { get; set; }

        [BindView(Resource.Id.toolbarBackArrow)]
        protected FrameLayout BackArrowButton { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is replaced by the bound layout. BindView properties are filled only
            // after Cheeseknife.Bind, so Setup and SetupToolbar depend on this order.
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            ParentActivity?.Window.SetSoftInputMode(SoftInput.AdjustResize);
            HasOptionsMenu = true;
            view = this.BindingInflate(Resource.Layout.profile_employee_power_of_attorney_detail, null);
            Cheeseknife.Bind(this, view);
            Setup();
            return view;
        }

        private void Setup()
        {
            
        }

        public override void SetupToolbar()
        {
            // Hides the activity's shared toolbar and makes this layout's toolbar the action bar.
            // The back arrow calls OnBackPressed, and the title is shown in page_title.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;
            ParentActivity.SetSupportActionBar(EmployeeToolbar);
            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);
            BackArrowButton.Click += (s, e) => { ParentActivity.OnBackPressed(); };
            ToolbarTitle.Text = GetPageTitle();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {

        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {

            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Nothing is subscribed without a view model; the removal in OnStop then does nothing.
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.PropertyChanged += EmployeeViewModelOnPropertyChanged;
        }

        public override void OnStop()
        {
            base.OnStop();
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= EmployeeViewModelOnPropertyChanged;
            }
            // Hides the keyboard on stop so it does not stay open over the next screen.
            HideKeyboard();
        }

        #region Action's

        private void EmployeeViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                var propertyName = propertyChangedEventArgs.PropertyName;
                switch (propertyName)
                {

                }
            }
            catch (System.Exception ex)
            {
                Log.Debug(TAG, ex.StackTrace);
            }
        }
        #endregion
    }
}
