/*
 * Shows the military ID form in the root content frame: an issue-date picker, two tip images
 * toggled by their tip buttons, and a Save action-bar button whose enabled state is kept in
 * _canSave. Data loads and CanSubmit changes copy the view model's CanSubmit into that flag, and
 * text edits after loading set it to true. Every change goes through SetCanSave, which has the
 * menu rebuilt from the flag. Save runs SaveCommand, then disables the button and hides the
 * keyboard.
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
using ComponentModel = System.ComponentModel;
using System;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(MilitaryIdViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.MilitaryIdView")]
    public class MilitaryIdView : BusyCapableMvxFragment<MilitaryIdViewModel>, ITextWatcher, View.IOnClickListener
    {

        /// <summary>
        /// Read only by OnCreateOptionsMenu, so a new value takes effect through SetCanSave's menu
        /// invalidation.
        /// </summary>
        private bool _canSave;
        /// <summary>
        /// Focus target used to pull focus off the input fields when the keyboard is hidden.
        /// </summary>
        [BindView(Resource.Id.rootView)]
        protected View RootView;

        [BindView(Resource.Id.orderSeriesTip)]
        protected View SeriesTip;

        [BindView(Resource.Id.orderNumberTip)]
        protected View NumberTip;

        [BindView(Resource.Id.orderSeriesTip_image)]
        protected View SeriesTipImage;

        [BindView(Resource.Id.orderNumberTip_image)]
        protected View NumberTipImage;
        [BindView(Resource.Id.militaryIdIssueDateEdit)]
        protected View IssueDateEdit;

        /// <summary>
        /// Built on the first issue-date tap and kept, so the initial date is read only once.
        /// </summary>
        private Extensions.DateTimePickerDialog _issuedDateDialog;

        #region Overriden Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call's view is discarded in favor of the bound military_id_view layout.
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.military_id_view, null);
            // Must run before the handlers below are attached, because it fills the BindView
            // fields they use.
            Cheeseknife.Bind(this, view);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            TurnOffKeyboard();

            IssueDateEdit.Click += IssueDateEdit_Click;
            SeriesTip.Click += SeriesTip_Click;
            NumberTip.Click += NumberTip_Click;

            this.HasOptionsMenu = true;
            return view;
        }

        private void NumberTip_Click(object sender, EventArgs e)
        {
            TurnOffKeyboard();
            // Each tap flips the tip image between visible and hidden.
            NumberTipImage.SetBooleanVisibility(NumberTipImage.Visibility != ViewStates.Visible);
        }

        private void SeriesTip_Click(object sender, EventArgs e)
        {
            TurnOffKeyboard();
            SeriesTipImage.SetBooleanVisibility(SeriesTipImage.Visibility != ViewStates.Visible);
        }

        private void IssueDateEdit_Click(object sender, EventArgs e)
        {
            // Falls back to today when no issue date is set.
            var date = ViewModel.MilitaryId.IssueDate ?? DateTime.Today;
            if (_issuedDateDialog == null)
            {
                _issuedDateDialog = new Extensions.DateTimePickerDialog(ParentActivity,
                    delegate (object dialog, DatePickerDialog.DateSetEventArgs selDateArgs)
                    {
                        ViewModel.MilitaryId.IssueDate = selDateArgs.Date;
                    }, date);

                // Calendar.Instance starts at the current moment, and its year is set to the
                // current year, so the maximum stays at now and future issue dates cannot be
                // chosen.
                Java.Util.Calendar c = Java.Util.Calendar.Instance;
                c.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);
                _issuedDateDialog.SetMaxDate(c.TimeInMillis);
            }

            TurnOffKeyboard();
            _issuedDateDialog.Show();
        }


        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            // Ties the Save button to CanSubmit, both after the load and on every change to it.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        public override void OnDestroyView()
        {
            // Reverses the three click subscriptions made in OnCreateView.
            IssueDateEdit.Click -= IssueDateEdit_Click;
            SeriesTip.Click -= SeriesTip_Click;
            NumberTip.Click -= NumberTip_Click;

            base.OnDestroyView();
        }

        private void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            SetCanSave(ViewModel.CanSubmit);
        }

        private void ViewModel_PropertyChanged(object sender, ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names other than CanSubmit leave the button untouched.
            if (e.PropertyName.Equals("CanSubmit"))
            {
                SetCanSave(ViewModel.CanSubmit);
            }
        }

        #endregion


        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            var customMenu = menu.Add(StringResources.Save);
            customMenu.SetActionView(Resource.Layout.ab_menu_add);
            customMenu.SetShowAsAction(ShowAsAction.Always);
            var editText = customMenu.ActionView.FindViewById<TextView>(Resource.Id.saveInfoButton);
            // The menu is recreated on each invalidation, so this reads whatever SetCanSave stored
            // last.
            editText.Enabled = _canSave;
            editText.Text = GetString(Resource.String.btnSave);
            // Adds this fragment as the click listener only when the action view has no listener
            // yet.
            if (!editText.HasOnClickListeners)
            {
                editText.SetOnClickListener(this);
            }
        }


        private void TurnOffKeyboard()
        {
            HideKeyboard();

            // Moves focus off the EditTexts once the keyboard is hidden.
            RootView.RequestFocus();
        }

        /// <summary>
        /// Called with no argument, it enables Save.
        /// </summary>
        public void SetCanSave(bool value = true)
        {
            _canSave = value;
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
            // Text changes before the data has loaded leave the button as it is. After that, any
            // change enables Save even when CanSubmit is false.
            if (ViewModel.IsDataLoaded)
            {
                SetCanSave();
            }
        }

        #endregion

        #region onClick

        public void OnClick(View v)
        {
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
