/*
 * Lets the user edit a foreign passport from ForeignPassportViewModel, with date pickers for the
 * issue and expiry dates and a Save action in the options menu. Each picker dialog is built on its
 * first click and reused afterwards, so its date limit and preselected date are fixed at that
 * moment. The Save action's enabled state is kept in _canSave and follows CanSubmit through a
 * PropertyChanged subscription. That subscription is made in OnCreateView and removed in
 * OnDestroyView. A Save click runs SaveCommand and disables the action.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ForeignPassportViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.ForeignPassportView")]
    class ForeignPassportView : BusyCapableMvxFragment<ForeignPassportViewModel>, ITextWatcher, View.IOnClickListener
    {
        bool _canSave;
        [BindView(Resource.Id.root_view)]
        protected View RootView;

        [BindView(Resource.Id.issue_date_edit)]
        protected View IssueDateEdit;

        [BindView(Resource.Id.expiry_date_edit)]
        protected View ExpireDateEdit;

        /// <summary>
        /// Both dialogs are created on their first click and kept for the fragment's lifetime.
        /// </summary>
        DateTimePickerDialog _expiryDateDialog;

        DateTimePickerDialog _issuedDateDialog;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.foreign_passport, null);

            Cheeseknife.Bind(this, view);

            HasOptionsMenu = true;
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

            HideKeyboardLocal();

            IssueDateEdit.Click += IssueDateEdit_Click;
            ExpireDateEdit.Click += ExpireDateEdit_Click;

            // Subscribed here rather than in OnViewModelSet, so it pairs with the unsubscribe in
            // OnDestroyView and a recreated view does not add a second handler.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            return view;
        }

        void ExpireDateEdit_Click(object sender, EventArgs e)
        {
            // selectedDate reaches the dialog only when it is created below; later clicks show the
            // existing instance and ignore it.
            var selectedDate = DateTime.Today;
            if (ViewModel.ForeignPassport.ExpiryDate != null)
            {
                selectedDate = ViewModel.ForeignPassport.ExpiryDate.Value;
            }

            if (_expiryDateDialog == null)
            {
                _expiryDateDialog = new DateTimePickerDialog(ParentActivity, (dialog, selDateArgs) =>
                {
                    ViewModel.ForeignPassport.ExpiryDate = selDateArgs.Date;
                }, selectedDate);

                Calendar cal = Calendar.Instance;
                // Setting the current year on the current moment changes nothing, so the earliest
                // selectable expiry date is the moment of the first click.
                cal.Set(CalendarField.Year, DateTime.Now.Year);

                _expiryDateDialog.SetMinDate(cal.TimeInMillis);
            }

            HideKeyboardLocal();
            _expiryDateDialog.SetTitle("");
            _expiryDateDialog.Show();
        }

        void IssueDateEdit_Click(object sender, EventArgs e)
        {
            var selectedDate = DateTime.Today;
            if (ViewModel.ForeignPassport.IssueDate != null)
            {
                selectedDate = ViewModel.ForeignPassport.IssueDate.Value;
            }

            if (_issuedDateDialog == null)
            {
                _issuedDateDialog = new DateTimePickerDialog(ParentActivity, (dialog, selDateArgs) =>
                {
                    ViewModel.ForeignPassport.IssueDate = selDateArgs.Date;
                }, selectedDate);

                Calendar cal = Calendar.Instance;
                cal.Set(CalendarField.Year, DateTime.Now.Year);

                // Mirrors the expiry limit: issue dates can't be later than the moment this dialog
                // was first built.
                _issuedDateDialog.SetMaxDate(cal.TimeInMillis);
            }

            HideKeyboardLocal();
            _issuedDateDialog.Show();
        }

        public override void OnDestroyView()
        {
            IssueDateEdit.Click -= IssueDateEdit_Click;
            ExpireDateEdit.Click -= ExpireDateEdit_Click;

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnDestroyView();
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CanSubmit"))
            {
                SetCanSave(ViewModel.CanSubmit);
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            var mi = menu.Add(StringResources.Save);

            mi.SetActionView(Resource.Layout.save_action_view);
            mi.SetShowAsAction(ShowAsAction.Always);

            var textView = mi.ActionView.FindViewById<TextView>(Resource.Id.menuSave);
            // The enabled state comes from _canSave each time the menu is rebuilt after SetCanSave
            // invalidates it.
            textView.Enabled = _canSave;
            textView.SetText(Resource.String.save_form);

            // OnClick handles the tap, and a listener is set only if the view has none.
            if (!textView.HasOnClickListeners)
            {
                textView.SetOnClickListener(this);
            }
        }

        void HideKeyboardLocal()
        {
            HideKeyboard();
            // Focus moves to the root view so no input field keeps the keyboard.
            RootView.RequestFocus();
        }

        public void SetCanSave(bool value = true)
        {
            _canSave = value;
            // Activity can be null once the fragment is detached; the flag is still stored and
            // used at the next menu rebuild.
            Activity?.InvalidateOptionsMenu();
        }
        public void AfterTextChanged(IEditable s) { }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after) { }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            // Text changes count only after data has loaded, and then they enable Save.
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
                // Save stays disabled after submitting until CanSubmit or an edit enables it
                // again.
                SetCanSave(false);
                HideKeyboardLocal();
            }
        }
    }
}
