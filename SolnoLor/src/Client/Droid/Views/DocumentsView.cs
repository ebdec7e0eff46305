/*
 * Shows and edits the view model's Driverlicence data: its NumberSeries text plus an issue date
 * and an expiry date chosen in picker dialogs. Fields are filled from the view model when it
 * raises OnDataLoaded. Typing in the number field or picking a date goes through SetCanSave, which
 * stores the _canSave flag and invalidates the options menu. OnCreateOptionsMenu then rebuilds the
 * Save item with that flag as its enabled state. Tapping Save runs the view model's SaveCommand,
 * clears the flag and hides the keyboard.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(DocumentsViewModel))]
    [Register("solnolor.client.droid.views.DocumentsView")]
    public class DocumentsView : Base.BusyCapableMvxFragment<DocumentsViewModel>, ITextWatcher, View.IOnClickListener
    {
        /// <summary>
        /// Enabled state of the Save item, read only in OnCreateOptionsMenu, so every change must
        /// go through SetCanSave to reach the screen.
        /// </summary>
        private bool _canSave;
        View _issueDateEdit, _expireDateEdit;
        View _rootView;
        EditText _doc_series_number, _doc_issue_date, _doc_expire_date;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.Profile_Documents, null);

            // AdjustPan makes the window pan instead of resizing when the soft keyboard opens.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            _rootView = view.FindViewById<View>(Resource.Id.userProfileRootView);
            // HideKeyboardLocal moves focus to _rootView, so it must run after that view has been
            // found.
            HideKeyboardLocal();

            _issueDateEdit = view.FindViewById<View>(Resource.Id.driver_license_issue_date);
            _expireDateEdit = view.FindViewById<View>(Resource.Id.driver_license_expire_date);
            _doc_series_number = view.FindViewById<EditText>(Resource.Id.doc_series_number);
            _doc_issue_date = view.FindViewById<EditText>(Resource.Id.doc_issue_date);
            _doc_expire_date = view.FindViewById<EditText>(Resource.Id.doc_expire_date);

            _doc_series_number.OnFocusChangeListener = (View.IOnFocusChangeListener)this;

            _issueDateEdit.Click += (sender, e) =>
            {
                // The picker starts at the stored issue date, or at today when none is set; the
                // chosen date is written to the view model first and then shown as
                // day.month.four-digit year.
                var date = ViewModel.Driverlicence.IssueDate.HasValue ? ViewModel.Driverlicence.IssueDate.Value : DateTime.Today;
                var dtdlg = new Extensions.DateTimePickerDialog(ParentActivity, (obj, selDateArgs) =>
                    {
                        ViewModel.Driverlicence.IssueDate = selDateArgs.Date;
                        _doc_issue_date.Text = selDateArgs.Date.ToString("dd.MM.yyyy");
                        SetCanSave();
                    }, date);
                HideKeyboardLocal();
                dtdlg.Show();
            };

            _expireDateEdit.Click += (sender, e) =>
            {
                // Same flow as the issue date, applied to ExpiryDate and its field.
                var date = ViewModel.Driverlicence.ExpiryDate.HasValue ? ViewModel.Driverlicence.ExpiryDate.Value : DateTime.Today;
                var dtdlg = new Extensions.DateTimePickerDialog(ParentActivity, (obj, selDateArgs) =>
                {
                    ViewModel.Driverlicence.ExpiryDate = selDateArgs.Date;
                    _doc_expire_date.Text = selDateArgs.Date.ToString("dd.MM.yyyy");
                    SetCanSave();
                }, date);

                HideKeyboardLocal();
                dtdlg.Show();
            };

            var showTip = view.FindViewById<View>(Resource.Id.showTip);
            showTip.Click += (sender, e) =>
            {
                var licenceTip = view.FindViewById<View>(Resource.Id.driver_license_help_image);
                // Each tap flips the help image between visible and hidden.
                Utils.SetBooleanVisibility(licenceTip, licenceTip.Visibility != ViewStates.Visible);
            };

            _doc_series_number.AddTextChangedListener(this);

            // Filling the fields fires OnTextChanged on the number field, which can set the flag;
            // clearing it afterwards leaves freshly loaded data marked as unchanged.
            ViewModel.OnDataLoaded += (sender, e) =>
            {
                SetValues();
                SetCanSave(false);
            };

            // Without this Android does not call OnCreateOptionsMenu, and no Save item appears.
            HasOptionsMenu = true;

            return view;
        }

        private void HideKeyboardLocal()
        {
            HideKeyboard();
            // Focus moves to the root view so that no text field keeps it after the keyboard is
            // hidden.
            _rootView.RequestFocus();
        }

        /// <summary>
        /// A null date leaves its field's text as it was rather than clearing it.
        /// </summary>
        private void SetValues()
        {
            if (ViewModel.Driverlicence != null)
            {
                _doc_series_number.Text = ViewModel.Driverlicence.NumberSeries;

                if (ViewModel.Driverlicence.IssueDate != null)
                    _doc_issue_date.Text = ViewModel.Driverlicence.IssueDate.Value.ToString("dd.MM.yyyy");

                if (ViewModel.Driverlicence.ExpiryDate != null)
                    _doc_expire_date.Text = ViewModel.Driverlicence.ExpiryDate.Value.ToString("dd.MM.yyyy");
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            var item = menu.Add(StringResources.Save);
            item.SetActionView(Resource.Layout.ActionbarView);
            item.SetShowAsAction(ShowAsAction.WithText);

            // The action view inflated from ActionbarView carries the enabled state and click
            // handling, not the menu item itself, which is why OnClick checks for
            // custom_text_view.
            var actionViewTextView = item.ActionView.FindViewById<TextView>(Resource.Id.custom_text_view);
            actionViewTextView.Enabled = _canSave;
            actionViewTextView.SetText(Resource.String.Save);

            if (!actionViewTextView.HasOnClickListeners)
            {
                actionViewTextView.SetOnClickListener(this);
            }
        }

        /// <summary>
        /// Defaults to true; InvalidateOptionsMenu makes Android rebuild the menu, which is how the
        /// new value reaches the Save item.
        /// </summary>
        public void SetCanSave(bool value = true)
        {
            _canSave = value;
            ParentActivity.InvalidateOptionsMenu();
        }

        public void AfterTextChanged(IEditable s)
        {
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            // Edits made before the view model reports its data as loaded don't enable Save.
            if (ViewModel.IsDataLoaded)
            {
                SetCanSave();
            }
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.custom_text_view)
            {
                // Save is disabled as soon as the command is started, without waiting for its
                // outcome.
                ViewModel.SaveCommand.Execute(null);
                SetCanSave(false);
                HideKeyboardLocal();
            }
        }
    }
}
