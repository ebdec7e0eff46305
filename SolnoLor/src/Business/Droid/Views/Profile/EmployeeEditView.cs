/*
 * Shows an editable employee card and rebuilds its list of power-of-attorney rows from the view
 * model. OnCreateView inflates the bound layout and fills the BindView properties. OnStart
 * attaches focus handlers to the three edit fields and a PropertyChanged handler, then raises that
 * handler by hand so the rows are built at once. OnStop detaches them all. When a field loses
 * focus, the view model is told that field's property name, and tapping a row runs
 * OpenPowerOfAttorneyCommand with that row's item.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Common.ViewModels;
using SolnoLor.Business.Droid.Views.Base;
using System.ComponentModel;
using Android.Util;
using MvvmCross.Droid.Shared.Attributes;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Business.Droid.Views.Profile
{
    /// <summary>
    /// Placed in content_frame under RootViewModel, added to the back stack and cacheable, so
    /// returning to it can reuse the same fragment instance.
    /// </summary>
    [MvxFragmentAttribute(typeof (RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof (EmployeeEditViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class EmployeeEditView : BusyCapableMvxFragment<EmployeeEditViewModel>
    {
        private const string TAG = "EmployeeEditView";

        [BindView(Resource.Id.page_title)]
        protected TextView ToolbarTitle { get; set; }

        [BindView(Resource.Id.toolbar)]
        protected Android.Support.V7.Widget.Toolbar EmployeeToolbar { get; set; }

        [BindView(Resource.Id.toolbarBackArrow)]
        protected FrameLayout BackArrowButton { get; set; }

        [BindView(Resource.Id.profileEmployeeEditPowerOfAttorneyLayout)]
        protected LinearLayout PowerOfAttorneyLayout { get; set; }
        
        #region edits
        [BindView(Resource.Id.profileEmployeeEditContactEtCorporate)]
        protected EditText EmployeeCorporateContactEt { get; set; }

        [BindView(Resource.Id.profileEmployeeEditPhoneEtCorporate)]
        protected EditText EmployeeCorporatePhoneEt { get; set; }

        [BindView(Resource.Id.profileEmployeeEditPostEt)]
        protected EditText EmployeePositionEt { get; set; }
        #endregion

        #region Override's

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is replaced by the layout from BindingInflate, which attaches
            // MvvmCross bindings; the BindView properties are null until Cheeseknife.Bind runs on
            // that view.
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            // AdjustResize shrinks the window above the soft keyboard, so the lower edit fields
            // can still be reached while typing.
            ParentActivity?.Window.SetSoftInputMode(SoftInput.AdjustResize);
            HasOptionsMenu = true;
            view = this.BindingInflate(Resource.Layout.profile_employee_edit, null);
            Cheeseknife.Bind(this, view);
            return view;
        }

        public override void SetupToolbar()
        {
            // Hides the activity's shared toolbar and makes this layout's toolbar the action bar;
            // the title is written to the custom page_title TextView instead of the action bar
            // title.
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

            // With no view model nothing is subscribed; the removals in OnStop are then harmless
            // no-ops.
            if (ViewModel == null)
            {
                return;
            }

            EmployeeCorporatePhoneEt.FocusChange += FocusListener;
            EmployeeCorporateContactEt.FocusChange += FocusListener;
            EmployeePositionEt.FocusChange += FocusListener;
            ViewModel.PropertyChanged += EmployeeViewModelOnPropertyChanged;
            // The view model has not raised this change, so the call is made here to build the
            // rows on every start, including a return from the back stack.
            EmployeeViewModelOnPropertyChanged(ViewModel, new PropertyChangedEventArgs(nameof(ViewModel.PowerOfAttorneyDataList)));
        }

        public override void OnStop()
        {
            base.OnStop();
            EmployeeCorporatePhoneEt.FocusChange -= FocusListener;
            EmployeeCorporateContactEt.FocusChange -= FocusListener;
            EmployeePositionEt.FocusChange -= FocusListener;

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= EmployeeViewModelOnPropertyChanged;
            }
            HideKeyboard();
        }

        #endregion

        #region Action's

        /// <summary>
        /// Acts only when focus is lost, not gained. The view's id picks the view model property
        /// name, such as CorporatePhone for the corporate phone field. Ids not listed are ignored.
        /// </summary>
        private void FocusListener(object sender, View.FocusChangeEventArgs args)
        {
            if (!args.HasFocus)
            {
                if (sender is View senderView)
                {
                    switch (senderView.Id)
                    {
                        case Resource.Id.profileEmployeeEditPhoneEtCorporate:
                            ViewModel.OnFieldLostFocus(nameof(ViewModel.CorporatePhone));
                            break;
                        case Resource.Id.profileEmployeeEditContactEtCorporate:
                            ViewModel.OnFieldLostFocus(nameof(ViewModel.CorporateContact));
                            break;
                        case Resource.Id.profileEmployeeEditPostEt:
                            ViewModel.OnFieldLostFocus(nameof(ViewModel.Position));
                            break;

                    }
                }
            }
        }

        private void EmployeeViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                var propertyName = propertyChangedEventArgs.PropertyName;
                switch (propertyName)
                {
                    case nameof(ViewModel.PowerOfAttorneyDataList):
                        // Clearing first means each raise rebuilds the rows from scratch: a list
                        // of three raised twice still shows three rows, not six.
                        PowerOfAttorneyLayout.RemoveAllViews();
                        ViewModel.PowerOfAttorneyDataList.ForEach(it =>
                        {
                            var row = LayoutInflater.From(Context).Inflate(Resource.Layout.item_profile_employee_poa_row, null, false);

                            row.FindViewById<TextView>(Resource.Id.itemProfileEmployeePoaRowTitle).Text = it.System;
                            row.FindViewById<TextView>(Resource.Id.itemProfileEmployeePoaRowOrg).Text = it.OrgProvidePowerOfAttorneyText;

                            var statusTv = row.FindViewById<TextView>(Resource.Id.itemProfileEmployeePoaRowStatus);
                            statusTv.Text = it.StatusText;
                            // Only R, G and B are passed, so the status colour is always drawn
                            // fully opaque.
                            statusTv.SetTextColor(new Color(it.StatusColor.R, it.StatusColor.G, it.StatusColor.B));

                            row.FindViewById<TextView>(Resource.Id.itemProfileEmployeePoaRowValidityPeriod).Text = it.ValidityPeriodText;
                            row.Click += (o, args) =>
                            {
                                // The lambda captures this row's item, so each row opens its own
                                // power of attorney.
                                ViewModel.OpenPowerOfAttorneyCommand.Execute(it);
                            };


                            PowerOfAttorneyLayout.AddView(row);
                        });
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while building rows is swallowed and only its stack trace is logged
                // at debug level, so the screen stays open with whatever rows were added before
                // the failure.
                Log.Debug(TAG, ex.StackTrace);
            }
        }
        #endregion
    }
}
