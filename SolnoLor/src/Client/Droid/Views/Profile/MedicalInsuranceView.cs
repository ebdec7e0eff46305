/*
 * Shows a medical insurance form in the root content frame, with a date picker for the expiry
 * date, a tip image that can be toggled, and a Save button in the action bar. The Save button's
 * enabled state is kept in _canSave. Data loads, CanSubmit changes and text edits all set it
 * through SetCanSave, which asks for the options menu to be rebuilt so OnCreateOptionsMenu applies
 * the flag. Pressing Save runs the view model's SaveCommand and then disables the button. Most
 * handlers first hide the keyboard and move focus to the root view.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using System;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Views.Profile
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(MedicalInsuranceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.MedicalInsuranceView")]
	internal class MedicalInsuranceView : BusyCapableMvxFragment<MedicalInsuranceViewModel>, ITextWatcher, View.IOnClickListener
	{
	    /// <summary>
	    /// Enabled state for the Save button. It is read only when the options menu is rebuilt, so
	    /// change it through SetCanSave.
	    /// </summary>
	    private bool _canSave;
	    private View _rootView;

        [BindView(Resource.Id.medicalInsuranceNumber)]
        protected EditText MedicalInsuranceNumberView;

        [BindView(Resource.Id.medicalInsuranceNumberTip)]
        protected ImageView MedicalInsuranceNumberTip;

        [BindView(Resource.Id.medicalInsuranceNumberTip_image)]
        protected ImageView MedicalInsuranceNumberTipImage;

        [BindView(Resource.Id.medicalInsuranceExpiryDate)]
        protected EditText MedicalInsuranceExpiryDate;

        [BindView(Resource.Id.medicalInsuranceExpiryDateEdit)]
        protected View MedicalInsuranceExpiryDateEdit;

	    /// <summary>
	    /// Created on the first expiry-date tap and reused afterwards, so its starting date comes
	    /// only from the expiry date held at that first tap.
	    /// </summary>
	    private Extensions.DateTimePickerDialog _datePickerDialog;

		#region Overriden Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view returned by the base call is replaced by the bound layout inflated next.
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.medical_insurance_view, null);
            // Fills the BindView fields from the inflated layout; the click subscriptions below
            // need this to have run first.
            CheeseBind.Cheeseknife.Bind(this, view);

            // AdjustPan pans the window to keep the focused field visible instead of resizing the
            // layout.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

            _rootView = view.FindViewById<View>(Resource.Id.rootView);

            TurnOffKeyboard();

            MedicalInsuranceExpiryDateEdit.Click += MedicalInsuranceExpiryDateEdit_Click;
            MedicalInsuranceNumberTip.Click += MedicalInsuranceNumberTip_Click;

            this.HasOptionsMenu = true;
            return view;
        }

        private void MedicalInsuranceNumberTip_Click(object sender, EventArgs e)
        {
            TurnOffKeyboard();
            MedicalInsuranceNumberTipImage.SetBooleanVisibility(MedicalInsuranceNumberTipImage.Visibility != ViewStates.Visible);
        }

        private void MedicalInsuranceExpiryDateEdit_Click(object sender, EventArgs e)
	    {
	        // With no expiry date set yet, the picker opens on today.
	        var date = ViewModel.MedicalInsurance.ExpiryDate ?? DateTime.Today;
            if (_datePickerDialog == null)
	        {
	            _datePickerDialog = new Extensions.DateTimePickerDialog(ParentActivity,
	                delegate (object dialog, DatePickerDialog.DateSetEventArgs selDateArgs)
	                {
	                    ViewModel.MedicalInsurance.ExpiryDate = selDateArgs.Date;
	                }, date);

                // Calendar.Instance already holds the current moment, and its year is set to the
                // current year, so the minimum stays at now and earlier dates cannot be picked.
                Java.Util.Calendar c = Java.Util.Calendar.Instance;
                c.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);
	            _datePickerDialog.SetMinDate(c.TimeInMillis);
	        }

	        TurnOffKeyboard();
            // Clears the dialog's title before each show.
            _datePickerDialog.SetTitle("");
	        _datePickerDialog.Show();
	    }

        public override void OnViewModelSet()
		{
			base.OnViewModelSet();
            // These subscriptions keep the Save button in step with the view model's CanSubmit.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
		}

        public override void OnDestroyView()
        {
            // Undoes the click subscriptions made in OnCreateView.
            MedicalInsuranceExpiryDateEdit.Click -= MedicalInsuranceExpiryDateEdit_Click;
            MedicalInsuranceNumberTip.Click -= MedicalInsuranceNumberTip_Click;

            base.OnDestroyView();
        }
        
        private void ViewModel_OnDataLoaded(object sender, EventArgs e)
		{
			SetCanSave(ViewModel.CanSubmit);
        }
        
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a CanSubmit change touches the button; every other property name is ignored.
			if (e.PropertyName.Equals("CanSubmit"))
			{
				SetCanSave(ViewModel.CanSubmit);
			}
		}

		#endregion

        
        public override string GetPageTitle()
        {
            return StringResources.Profile_MedicalInsurance;
        }

	    public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
	    {
	        base.OnCreateOptionsMenu(menu, inflater);
	        // This runs again on each InvalidateOptionsMenu call, so the enabled flag set below
	        // reflects the latest _canSave.
	        var customMenu = menu.Add(StringResources.Save);
	        customMenu.SetActionView(Resource.Layout.ab_menu_add);
	        customMenu.SetShowAsAction(ShowAsAction.Always);
	        var editText = customMenu.ActionView.FindViewById<TextView>(Resource.Id.saveInfoButton);
	        editText.Enabled = _canSave;
	        editText.SetText(Resource.String.btnSave);
	        // Attaches this fragment as the click listener only if the action view has none yet.
	        if (!editText.HasOnClickListeners)
	        {
	            editText.SetOnClickListener(this);
	        }
	    }

	    /// <summary>
	    /// Hiding the keyboard alone leaves an EditText focused, so focus is also moved to the root
	    /// view.
	    /// </summary>
	    private void TurnOffKeyboard()
	    {
	        HideKeyboard();

            _rootView.RequestFocus();
        }

	    /// <summary>
	    /// Defaults to true, so calling it with no argument enables Save.
	    /// </summary>
	    public void SetCanSave(bool value = true)
	    {
	        _canSave = value;
            // Asks the activity to rebuild the menu, which re-runs OnCreateOptionsMenu and applies
            // the stored flag.
            ParentActivity.InvalidateOptionsMenu();
	    }

	    #region TextChange

        public void AfterTextChanged(IEditable s)
        {
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // Edits made before the data loads leave the button as it is. After that, any change
            // enables Save whatever CanSubmit holds.
            if (ViewModel.IsDataLoaded)
            {
                SetCanSave();
            }
        }

	    #endregion

        #region onClick

	    public void OnClick(View v)
	    {
	        // Only the Save action view is handled; any other view passed in is ignored.
	        if (v.Id == Resource.Id.saveInfoButton)
	        {
	            ViewModel.SaveCommand.Execute(null);
	            // Save stays disabled until the next CanSubmit change, data load or text edit.
	            SetCanSave(false);
	            TurnOffKeyboard();
	        }
	    }

        #endregion
    }


}
