/*
 * Runs an Android fragment for adding an employee. It inflates the form with MvvmCross binding
 * inflation, attaches a SNILS input mask to the SNILS field, and replaces the activity's toolbar
 * with the fragment's own toolbar and back button. When any of the five input fields loses focus,
 * the view model is told the name of the matching property. Focus handlers and the PropertyChanged
 * subscription are added in OnStart and removed in OnStop, which also hides the keyboard.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.SAL;
using RU.Tinkoff.Decoro;
using RU.Tinkoff.Decoro.Watchers;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(EmployeeAddViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.profile.EmployeeAddView")]
    public class EmployeeAddView : BusyCapableMvxFragment<EmployeeAddViewModel>
    {
        #region Controls
        [BindView(Resource.Id.toolbarTitle)]
        protected TextView ToolbarTitle { get; set; }
        
        [BindView(Resource.Id.toolbarOrgEmployee)]
        protected Android.Support.V7.Widget.Toolbar EmployeeToolbar { get; set; }

        [BindView(Resource.Id.toolbarBackBtn)]
        protected FrameLayout BackArrowButton { get; set; }

        [BindView(Resource.Id.employeeLastNameEt)]
        protected EditText EmployeeLastNameEt;

        [BindView(Resource.Id.employeefirstNameEt)]
        protected EditText EmployeeFirstNameEt;

        [BindView(Resource.Id.employeepatronymicEt)]
        protected EditText EmployeePatronymicEt;

        [BindView(Resource.Id.orgEmployeeSnilsEt)]
        protected EditText EmployeeSnilsEt { get; set; }

        [BindView(Resource.Id.employeeCorporateContactEt)]
        protected EditText EmployeeCorporateContactEt;
        #endregion
        
        private const string TAG = "EmployeeEditView";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // AdjustResize shrinks the window when the keyboard opens, so the lower fields can
            // still be reached.
            ParentActivity?.Window.SetSoftInputMode(SoftInput.AdjustResize);
            
            HasOptionsMenu = true;
            // The view from the base call is replaced by the binding-inflated layout. Cheeseknife
            // must bind after this inflation, and Setup needs EmployeeSnilsEt to be bound already.
            view = this.BindingInflate(Resource.Layout.add_employee, null);
            Cheeseknife.Bind(this, view);
            Setup();
            return view;
        }

        private void Setup()
        {
            // A terminated mask accepts no input past the mask's length. InsertFront puts any text
            // already in the field into the mask so that it is shown formatted. The watcher then
            // formats each edit.
            var snilsMask = MaskImpl.CreateTerminated(DecoroMasks.SNILS);
            snilsMask.HideHardcodedHead = true;
            snilsMask.InsertFront(EmployeeSnilsEt.Text);
            var watcher = new MaskFormatWatcher(snilsMask);
            watcher.InstallOn(EmployeeSnilsEt);
        }

        public override void SetupToolbar()
        {
            // The activity's standard toolbar is hidden and the fragment's toolbar becomes the
            // support action bar. The built-in title is turned off because the title goes into
            // ToolbarTitle instead.
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            ParentActivity.IsShowCustomToolbar = true;

            ParentActivity.SetSupportActionBar(EmployeeToolbar);

            ParentActivity.SupportActionBar.SetDisplayShowTitleEnabled(false);

            // The custom back button goes through the activity's normal back handling.
            BackArrowButton.Click += (s, e) => ParentActivity.OnBackPressed();
            
            ToolbarTitle.Text = GetPageTitle();
        }

        /// <summary>
        /// This override is empty and does not call base, so the fragment adds no options menu
        /// items.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;

            return base.OnOptionsItemSelected(item);
        }

        public override void OnStart()
        {
            base.OnStart();

            // With no view model nothing is subscribed, and OnStop checks for null in the same way
            // before removing the subscription.
            if (ViewModel == null)
                return;

            EmployeeLastNameEt.FocusChange += FocusListener;
            EmployeeFirstNameEt.FocusChange += FocusListener;
            EmployeePatronymicEt.FocusChange += FocusListener;
            EmployeeSnilsEt.FocusChange += FocusListener;
            EmployeeCorporateContactEt.FocusChange += FocusListener;

            ViewModel.PropertyChanged += EmployeeViewModelOnPropertyChanged;
        }

        public override void OnStop()
        {
            base.OnStop();

            // The same handler is removed from all five fields that OnStart subscribed.
            EmployeeLastNameEt.FocusChange -= FocusListener;
            EmployeeFirstNameEt.FocusChange -= FocusListener;
            EmployeePatronymicEt.FocusChange -= FocusListener;
            EmployeeSnilsEt.FocusChange -= FocusListener;
            EmployeeCorporateContactEt.FocusChange -= FocusListener;

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= EmployeeViewModelOnPropertyChanged;
            }
            
            // Hiding the keyboard here keeps it from staying open after the fragment leaves the
            // screen.
            HideKeyboard();
        }

        /// <summary>
        /// Only focus loss is handled. The view id selects the property name; for example, leaving
        /// the patronymic field sends "MiddleName". Senders that are not views, and ids not listed,
        /// are ignored.
        /// </summary>
        private void FocusListener(object sender, View.FocusChangeEventArgs args)
        {
            if (args.HasFocus)
                return;
            
            if (!(sender is View view)) return;
            
            switch (view.Id)
            {
                case Resource.Id.employeeLastNameEt:
                    ViewModel.OnFieldLostFocus(nameof(EmployeeAddViewModel.LastName));
                    break;
                case Resource.Id.employeefirstNameEt:
                    ViewModel.OnFieldLostFocus(nameof(EmployeeAddViewModel.FirstName));
                    break;
                case Resource.Id.employeepatronymicEt:
                    ViewModel.OnFieldLostFocus(nameof(EmployeeAddViewModel.MiddleName));
                    break;
                case Resource.Id.orgEmployeeSnilsEt:
                    ViewModel.OnFieldLostFocus(nameof(EmployeeAddViewModel.Snils));
                    break;
                case Resource.Id.employeeCorporateContactEt:
                    ViewModel.OnFieldLostFocus(nameof(EmployeeAddViewModel.CorporateContact));
                    break;
            }

        }

        private void EmployeeViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                var propertyName = propertyChangedEventArgs.PropertyName;
            }
            catch (Exception e)
            {
                // Exceptions raised here are logged at debug level under TAG rather than thrown
                // further.
                Log.Debug(TAG, e.StackTrace);
            }
        }
    }
}
