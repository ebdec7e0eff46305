/*
 * Hosts the personal-data step of profile verification: name fields, birth place, birth date and
 * gender. OnCreateView inflates the bound layout, registers focus listeners on the text fields,
 * wires the birth-date label to a date picker and the gender field to a radio-list dialog, and
 * listens to global layout events of the scroll view. OnGlobalLayout uses the height gap between
 * the window root and that scroll view to decide on the bottom layout. It hides the bottom layout
 * when the gap grows, as when the keyboard opens, and shows it when the gap shrinks. Cancel and
 * slide transitions work as on the other verification steps.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

using CheeseBind;

using Java.Util;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

using SolnoLor.Business.Droid.Dialogs;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Verification;

using System;
using System.Linq;

using View = Android.Views.View;

namespace SolnoLor.Business.Droid.Views.Profile.Verification
{
    using SolnoLor.Common.ViewModels.Base;

    [
        MvxFragment(
            typeof(RootViewModel), 
            Resource.Id.content_frame,
            AddToBackStack = true,
            IsCacheableFragment = true,
            ViewModelType = typeof(VerificationPersonalDataViewModel))]
    [
        Register("SolnoLor.Business.Droid.views.profile.verification.VerificationPersonalDataView")]
    public class VerificationPersonalDataView : BusyCapableMvxFragment<VerificationPersonalDataViewModel>, View.IOnClickListener, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private View    _birthDateEdit;
        private View    _genderEdit;
        private EditText _profileBirthPlace;
        private View      _bottomLayout;
        /// <summary>
        /// Last measured gap. The large start value makes the first measured gap count as a shrink,
        /// so the bottom layout is shown on the first pass.
        /// </summary>
        private int oldHeightDiff = 5000;
        private View      _rootView;


        private string TAG = "VerificationPersonalDataView";
        /// <summary>
        /// Set while OnGlobalLayout changes the bottom layout's visibility, so layout callbacks
        /// raised during that change return early instead of reacting to it.
        /// </summary>
        private bool manualSetVisibilityProcess;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var ignore = base.OnCreateView(inflater, container, savedInstanceState);
            HasOptionsMenu = true;
            try
            {
                ignore = this.BindingInflate(Resource.Layout.verification_personal_data, null);

                // AdjustResize shrinks the window when the keyboard opens, which is what changes
                // the height gap that OnGlobalLayout measures.
                Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

                SetHideKeyboardOnLostFocus(ignore);

                _birthDateEdit = ignore.FindViewById<View>(Resource.Id.birth_date_label);
                _birthDateEdit.Click += SetBirthDatePickerDialog;

                _bottomLayout = ignore.FindViewById<View>(Resource.Id.bottomLayout);

                _rootView = ignore.FindViewById<View>(Resource.Id.scrollViewRoot);
                _rootView.ViewTreeObserver.AddOnGlobalLayoutListener(this);

                HasOptionsMenu = true;

                _genderEdit = ignore.FindViewById<View>(Resource.Id.profile_gender);
                _genderEdit.Click += SetGenderDialog;
            }
            catch (Exception e)
            {
                Android.Util.Log.Debug(TAG,e.StackTrace);
                Xamarin.Insights.Report(e,"Place",TAG);
            }
            return ignore;
        }

        /// <summary>
        /// Example: the first pass measures 80, which is below 5000, so the bottom layout is shown
        /// and 80 is stored. The keyboard opens and the gap becomes 330, which is larger, so the
        /// layout is hidden. When the keyboard closes and the gap returns to 80, the layout is
        /// shown again. An equal gap changes nothing.
        /// </summary>
        public void OnGlobalLayout()
        {
            if (manualSetVisibilityProcess)
            {
                return;
            }

            // The gap is the window root's height minus the scroll view's height. GetDiP's result
            // is what gets stored and compared.
            var heightDiff = org.dorvoria.core.Utils.GetDiP(_rootView.RootView.Height - _rootView.Height);
            if (heightDiff == oldHeightDiff)
            {
                return;
            }

            manualSetVisibilityProcess = true;
            if (heightDiff > oldHeightDiff)
            {
                Utils.SetBooleanVisibility(_bottomLayout, false);
            }
            else
            {
                Utils.SetBooleanVisibility(_bottomLayout, true);
            }

            manualSetVisibilityProcess = false;
            oldHeightDiff = heightDiff;
        }

        /// <summary>
        /// Done runs ProceedCommand with no CanProceed check and returns true; other actions return
        /// false.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            if(actionId == Android.Views.InputMethods.ImeAction.Done)
            {
                ViewModel.ProceedCommand.Execute(null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the birth-place field is kept in a field. The three name fields are looked up just
        /// to register this fragment as their focus listener.
        /// </summary>
        void SetHideKeyboardOnLostFocus(View view)
        {
            var profileName        = view.FindViewById<EditText>(Resource.Id.profile_name);
            var profileLastName    = view.FindViewById<EditText>(Resource.Id.profile_lastname);
            var profileMiddleName  = view.FindViewById<EditText>(Resource.Id.profile_middlename);
            _profileBirthPlace     = view.FindViewById<EditText>(Resource.Id.profile_birthplace);

            profileName.OnFocusChangeListener = this;
            profileLastName.OnFocusChangeListener = this;
            profileMiddleName.OnFocusChangeListener = this;
            _profileBirthPlace.OnFocusChangeListener = this;
        }

        /// <summary>
        /// Does nothing until both the view model and PersonalData exist. The picker starts at the
        /// stored birth date, or 1 January 2000 when none is set, and caps selection at the current
        /// moment. On selection it writes BirthDate and raises change notifications for all
        /// properties so bindings refresh.
        /// </summary>
        void SetBirthDatePickerDialog(object sender, EventArgs e)
        {
            if (ViewModel != null && ViewModel.PersonalData != null)
            {
                var iniglDate = ViewModel.PersonalData.BirthDate ?? new DateTime(2000, 1, 1);
                var dialog = new DateTimePickerDialog(Activity, (obj, selDateArgs) =>
                {
                    ViewModel.PersonalData.BirthDate = selDateArgs.Date;
                    ViewModel.RaiseAllPropertiesChanged();

                }, iniglDate);
                Calendar maxDate = Calendar.Instance;
                maxDate.Set(CalendarField.Year, DateTime.Now.Year);
                dialog.SetMaxDate(maxDate.TimeInMillis);

                HideKeyboard();
                dialog.Show();
            }
        }

        void SetGenderDialog(object sender, EventArgs e)
        {
            // The choices are the dictionary values whose key is not empty, in dictionary order,
            // and the current selection's value is preselected.
            var genderListDialogTemplate = new RadioButtonListDialogTemplate(ViewModel.GenderReferenceBook.Dictionary.Where(p => p.Key != "").Select(s => s.Value).ToArray(), "Выберите пол")
            {
                SelectedItemName = ViewModel.GenderReferenceBook.SelectedItem.Value
            };

            // The dialog reports a display value, so the matching entry is found by comparing
            // values. The first entry with an equal value becomes SelectedItem, and nothing
            // changes when none matches.
            genderListDialogTemplate.OnSelectItemDone += (o, eventArgs) =>
            {
                foreach (var genderDicPart in ViewModel.GenderReferenceBook.Dictionary)
                {
                    if (genderDicPart.Value.Equals(genderListDialogTemplate.SelectedItemName))
                    {
                        ViewModel.GenderReferenceBook.SelectedItem = genderDicPart;
                        return;
                    }
                }
            };

            HideKeyboard();
            genderListDialogTemplate.Show(FragmentManager, "genderListDialogTemplate");
        }

        /// <summary>
        /// As on the other verification steps, a Cancel text button appears only when StepNumber is
        /// not 1.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            if (ViewModel.StepNumber != 1)
            {
                {
                    var item = menu.Add(StringResources.Cancel);
                    item.SetActionView(Resource.Layout.menu_text_button);
                    item.SetShowAsAction(ShowAsAction.Always);

                    var cancel = item.ActionView.FindViewById<TextView>(Resource.Id.menu_item_text);
                    cancel.Enabled = true;
                    cancel.SetText(Resource.String.generalCancel);

                    if (!cancel.HasOnClickListeners)
                    {
                        cancel.SetOnClickListener(this);
                    }
                }
            }
        }

        #region IOnClickListener
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.menu_item_text)
            {
                HideKeyboard();
                ViewModel.CloseVerificationCommand.Execute(null);
            }
        }
        #endregion

        public override void SetTransitionAnimation(FragmentTransaction ft)
        {
            ft.SetCustomAnimations(
                Resource.Animation.slide_in_right,
                Resource.Animation.slide_out_left,
                Resource.Animation.slide_in_left,
                Resource.Animation.slide_out_right);
        }
    }

}
