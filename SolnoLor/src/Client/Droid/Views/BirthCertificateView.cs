/*
 * Lets the user view and edit a birth certificate held by BirthCertificateViewModel, as a fragment
 * placed in the root view model's content frame. OnCreateView inflates the bound layout, binds the
 * annotated views with Cheeseknife, and wires the tip toggles and the three issue-date fields,
 * which share one date picker handler. The Save item's enabled state lives in _canSave and changes
 * only through SetCanSave. SetCanSave invalidates the options menu, so OnCreateOptionsMenu
 * rebuilds the item with the new state. CanSubmit changes, the data-loaded event, text edits after
 * loading and the Save click all feed SetCanSave.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Entities;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(BirthCertificateViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.BirthCertificateView")]
    class BirthCertificateView : BusyCapableMvxFragment<BirthCertificateViewModel>, ITextWatcher, View.IOnClickListener
    {
        /// <summary>
        /// Enabled state of the Save action. It is read only when the options menu is rebuilt, so
        /// assign it through SetCanSave.
        /// </summary>
        bool _canSave;
        [BindView(Resource.Id.root_view)]
        View RootView;

        [BindView(Resource.Id.linear_birth_certificate_act_number_issued_date)]
        protected FrameLayout BirthCertificateActNumberIssuedDate;

        [BindView(Resource.Id.series_latin)]
        EditText SeriesLatin;

        [BindView(Resource.Id.series_tip)]
        View SeriesTip;

        [BindView(Resource.Id.number_tip)]
        View NumberTip;

        [BindView(Resource.Id.act_number_tip)]
        View ActNumberTip;

        [BindView(Resource.Id.series_tip_image)]
        View SeriesTipImage;

        [BindView(Resource.Id.number_tip_image)]
        View NumberTipImage;

        [BindView(Resource.Id.act_number_tip_image)]
        View ActNumberTipImage;

        [BindView(Resource.Id.issue_date_edit)]
        View IssueDateEdit;

        [BindView(Resource.Id.sssr_issue_date_edit)]
        View SSSRIssueDateEdit;

        [BindView(Resource.Id.other_issue_date_edit)]
        View OtherIssueDateEdit;

        DateTimePickerDialog _issuedDateDialog;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            // The base view is replaced by the binding-inflated layout, and this is the view
            // Cheeseknife binds and the fragment returns.
            view = this.BindingInflate(Resource.Layout.birth_certificate, null);

            // Must run before any [BindView] field is touched, since HideKeyboardLocal below
            // already uses RootView.
            Cheeseknife.Bind(this, view);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

            HideKeyboardLocal();

            // All three date fields open the same picker and edit the same
            // CurrentCertificate.IssueDate.
            IssueDateEdit.Click += IssueDateEdit_Click;
            SSSRIssueDateEdit.Click += IssueDateEdit_Click;
            OtherIssueDateEdit.Click += IssueDateEdit_Click;
            SeriesTip.Click += SeriesTip_Click;
            NumberTip.Click += NumberTip_Click;
            ActNumberTip.Click += ActNumberTip_Click;

            // Starts hidden, and no code in this class shows it again.
            BirthCertificateActNumberIssuedDate.Visibility = ViewStates.Gone;

            // Without this flag OnCreateOptionsMenu is not called and the Save action does not
            // appear.
            HasOptionsMenu = true;

            return view;
        }

        private void ActNumberTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            // Passes true when the image is not visible, so each tap flips it; the other two tip
            // handlers work the same way.
            ActNumberTipImage.SetBooleanVisibility(ActNumberTipImage.Visibility != ViewStates.Visible);
        }

        private void NumberTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            NumberTipImage.SetBooleanVisibility(NumberTipImage.Visibility != ViewStates.Visible);
        }

        private void SeriesTip_Click(object sender, EventArgs e)
        {
            HideKeyboardLocal();
            SeriesTipImage.SetBooleanVisibility(SeriesTipImage.Visibility != ViewStates.Visible);
        }

        private void IssueDateEdit_Click(object sender, EventArgs e)
        {
            // A trusted certificate's issue date can't be changed here, so the picker does not
            // open.
            if (ViewModel.CurrentCertificate.Trusted)
                return;

            // A new dialog is built on every click, so its limits and preselected date (the stored
            // issue date, or today when there is none) reflect the current state.
            _issuedDateDialog = new DateTimePickerDialog(ParentActivity, (dialog, selDateArgs) =>
            {
                ViewModel.CurrentCertificate.IssueDate = selDateArgs.Date;
            }, ViewModel.CurrentCertificate.IssueDate ?? DateTime.Today);

            var cal = Java.Util.Calendar.Instance;
            // Calendar.Instance is already the current moment, so setting the current year leaves
            // it there and the latest selectable issue date is now.
            cal.Set(Java.Util.CalendarField.Year, DateTime.Now.Year);
            _issuedDateDialog.SetMaxDate(cal.TimeInMillis);

            // When there is no PersonalData object or no birth date, the dialog gets no lower
            // limit.
            var birthDate = Mvx.Resolve<ICommonObjectsService>().GetObject<PersonalData>()?.BirthDate;
            if (birthDate != null)
            {
                var minCal = Java.Util.Calendar.Instance;
                // Java Calendar months start at 0, hence Month - 1; the person's birth date (from
                // the cached personal data) is the lowest selectable date.
                minCal.Set(birthDate.Value.Year, birthDate.Value.Month - 1, birthDate.Value.Day);

                _issuedDateDialog.SetMinDate(minCal.TimeInMillis);
            }

            HideKeyboardLocal();

            _issuedDateDialog.Show();
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Both subscriptions push CanSubmit into the Save action: once when loading finishes,
            // then on each change.
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            SetCanSave(ViewModel.CanSubmit);
        }

        public override void OnDestroyView()
        {
            // Detaches the click handlers attached in OnCreateView, before the base teardown runs.
            IssueDateEdit.Click -= IssueDateEdit_Click;
            SSSRIssueDateEdit.Click -= IssueDateEdit_Click;
            OtherIssueDateEdit.Click -= IssueDateEdit_Click;
            SeriesTip.Click -= SeriesTip_Click;
            NumberTip.Click -= NumberTip_Click;
            ActNumberTip.Click -= ActNumberTip_Click;

            base.OnDestroyView();
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to CanSubmit, so other property changes leave the Save action as it is.
            if (e.PropertyName.Equals("CanSubmit"))
            {
                SetCanSave(ViewModel.CanSubmit);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Runs again after every InvalidateOptionsMenu and rebuilds the Save item from
            // _canSave.
            var mi = menu.Add(StringResources.Save);

            mi.SetActionView(Resource.Layout.save_action_view);
            mi.SetShowAsAction(ShowAsAction.Always);

            var textView = mi.ActionView.FindViewById<TextView>(Resource.Id.menuSave);
            textView.Enabled = _canSave;
            textView.SetText(Resource.String.save_form);

            // Taps are routed to OnClick through this fragment's listener, which is attached only
            // when the view has none yet.
            if (!textView.HasOnClickListeners)
            {
                textView.SetOnClickListener(this);
            }
        }

        void HideKeyboardLocal()
        {
            // Hides the keyboard, then gives focus to the root view so no input field keeps it.
            HideKeyboard();
            RootView.RequestFocus();
        }

        /// <summary>
        /// With no argument the action is enabled. Example: SetCanSave(false) stores false, the
        /// menu is invalidated, and the rebuilt TextView is disabled.
        /// </summary>
        public void SetCanSave(bool value = true)
        {
            _canSave = value;
            ParentActivity.InvalidateOptionsMenu();
        }

        public void AfterTextChanged(IEditable s) { }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after) { }

        /// <summary>
        /// Edits made before IsDataLoaded is true leave the Save action unchanged; after loading,
        /// any change enables it.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            if (ViewModel.IsDataLoaded)
            {
                SetCanSave(true);
            }
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.menuSave)
            {
                ViewModel.SaveCommand.Execute(null);
                // Save is disabled right after submitting, until CanSubmit changes or another edit
                // enables it again.
                SetCanSave(false);
                HideKeyboardLocal();
            }
        }
    }
}
