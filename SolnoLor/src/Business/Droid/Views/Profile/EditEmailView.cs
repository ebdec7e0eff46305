/*
 * Runs an Android fragment for editing an organization's email. It shows the email in an input
 * field, pushes every edit to the view model, and writes view model email changes back into the
 * field. It also shows a verification-state icon and puts a save button in the options menu,
 * enabled by the view model's EnableSaveAction. Bindings and the PropertyChanged subscription are
 * set up in OnStart and the subscription is removed in OnStop. Tapping save runs the view model's
 * ChangeEmailCommand, then hides the keyboard and moves focus to the root view.
 */
using System;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Profile;
using SolnoLor.Entities.Orgs;
using CheeseBind;
using Android.Support.Design.Widget;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(EditEmailViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.profile.EditEmailView")]
    public class EditEmailView : BusyCapableMvxFragment<EditEmailViewModel>, ITextWatcher
    {
        /// <summary>
        /// Created on the first menu build and reused afterwards, so it keeps the view model it was
        /// given at that point.
        /// </summary>
        private MenuButtonClickListener _menuListener;
        private bool _saveButtonEnabled;

        [BindView(Resource.Id.emailTextInputLayout)] protected TextInputLayout _emaiInputLayout;

        [BindView(Resource.Id.emailTextEt)] protected EditText _emailEditText;

        [BindView(Resource.Id.emailDescription)] protected TextView _emailDescription;

        [BindView(Resource.Id.confirmButton)] protected View _confirmButton;

        [BindView(Resource.Id.RootView)] protected View _rootView;

        [BindView(Resource.Id.idIndicator_1)] protected ImageView _emailIndicator;

        [BindView(Resource.Id.emailDescriptionConfirmed)]
        protected TextView NewEmailDescription;

        /// <summary>
        /// Unchanged values are ignored. A real change asks the activity to rebuild the options
        /// menu, which is how OnCreateOptionsMenu picks up the new value for the save button's
        /// Enabled state.
        /// </summary>
        public bool SaveButtonEnabled
        {
            get => _saveButtonEnabled;
            set
            {
                if (value == _saveButtonEnabled)
                {
                    return;
                }
                
                _saveButtonEnabled = value;
                ParentActivity?.InvalidateOptionsMenu();
            }
        }
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this flag the fragment's OnCreateOptionsMenu is never called, and no save
            // button appears.
            HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflating through a wrapper themed with AppTheme_Toolbar gives the layout's views
            // that theme's attributes. The view returned by the base call is not used.
            var contextThemeWrapper = new ContextThemeWrapper(Activity, Resource.Style.AppTheme_Toolbar);
            var view = inflater.CloneInContext(contextThemeWrapper).Inflate(Resource.Layout.edit_org_email, null);
            Cheeseknife.Bind(this, view);
            return view;
        }

        public override void OnStart() 
        {
            base.OnStart();

            // The hint animation is off while the field is filled in code, so the floating hint
            // does not animate on first display. It is turned back on at the end of OnStart.
            _emaiInputLayout.HintAnimationEnabled = false;

            var bindingSet = this.CreateBindingSet<EditEmailView, EditEmailViewModel>();
            
            bindingSet.Bind(_emailDescription)
                .For(e => e.Text)
                .To(vm => vm.EmailHint);

            bindingSet.Bind(_confirmButton)
                .For("Click")
                .To(vm => vm.ReconfirmationCommand);
            
            bindingSet.Bind(_confirmButton)
                .For(e => e.Visibility)
                .To(vm => vm.IsEmailInTheProcessOfChanging)
                .WithConversion("BooleanToVisibility");

            bindingSet.Bind(NewEmailDescription)
                .For(e => e.Text)
                .To(vm => vm.EmailInTheProcessOfChanging);
            
            bindingSet.Bind(NewEmailDescription)
                .For(e => e.Visibility).To(vm => vm.IsEmailInTheProcessOfChanging)
                .WithConversion("BooleanToVisibility");

            bindingSet.Apply();

            // The text is set before the watcher is attached, so filling the field here does not
            // send the value back through AfterTextChanged.
            _emailEditText.Text = ViewModel.OrganizationEmail;
            _emailEditText.AddTextChangedListener(this);

            // OnStop removes this handler, which keeps OnStart from adding a second handler when
            // the cached fragment is started again.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            
            // No change event arrives for the state that already exists, so the icon is set once
            // here.
            UpdateStateIndicator();
            
            _emaiInputLayout.HintAnimationEnabled = true;
        }

        public override void OnStop() 
        {
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            base.OnStop();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            var editChangedMenu = menu.Add(ViewModel.SaveMenuText);
            editChangedMenu.SetActionView(Resource.Layout.menu_setting);
            editChangedMenu.SetShowAsAction(ShowAsAction.Always);
            var menuButton = editChangedMenu.ActionView.FindViewById<TextView>(Resource.Id.menuSetting);
            menuButton.Enabled = SaveButtonEnabled;
            menuButton.Text = ViewModel.SaveMenuText;

            // The listener is attached only when the menu button has none yet.
            if (!menuButton.HasOnClickListeners)
            {
                if(_menuListener== null)
                    _menuListener = new MenuButtonClickListener(ViewModel, HideKeyboardAction);
                menuButton.SetOnClickListener(_menuListener);
            }
        }

        private void HideKeyboardAction()
        {
            HideKeyboard();
            // Focusing the root view takes focus away from the email field after the keyboard is
            // hidden.
            _rootView?.RequestFocus();
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(EditEmailViewModel.OrganizationEmail):
                    _emaiInputLayout.HintAnimationEnabled = false;
                    
                    // This check ends a loop. Setting the text fires AfterTextChanged, which
                    // writes the view model's email, which can raise this event again; when the
                    // text already matches, nothing is written.
                    if (!_emailEditText.Text.Equals(ViewModel.OrganizationEmail))
                    {
                        _emailEditText.Text = ViewModel.OrganizationEmail;
                    }
                    
                    _emaiInputLayout.HintAnimationEnabled = true;
                    
                    break;
                case nameof(EditEmailViewModel.OrganizationEmailState):
                    UpdateStateIndicator();
                    break;
                case nameof(EditEmailViewModel.EnableSaveAction):
                    SaveButtonEnabled = ViewModel.EnableSaveAction;
                    break;
            }
        }

        /// <summary>
        /// Without an email, the icon is cleared. Otherwise Verified shows ic_checkmark,
        /// NotVerified shows ic_expectation and Verifying shows ic_error. Any other state maps to
        /// 0, and 0 also clears the icon instead of loading a drawable.
        /// </summary>
        private void UpdateStateIndicator()
        {
            if (!ViewModel.HasEmail)
            {
                _emailIndicator.SetImageDrawable(null);
                return;
            }

            var icon = ViewModel.OrganizationEmailState switch
            {
                ContactState.Verified => Resource.Drawable.ic_checkmark,
                ContactState.NotVerified => Resource.Drawable.ic_expectation,
                ContactState.Verifying => Resource.Drawable.ic_error,
                _ => 0
            };

            _emailIndicator.SetImageDrawable(icon == 0 ? null : ContextCompat.GetDrawable(Context, icon));
        }
        
        /// <summary>
        /// The whole field text is sent on every edit, not only the changed part.
        /// </summary>
        public void AfterTextChanged(IEditable s)
        {
            ViewModel.OrganizationEmail = _emailEditText.Text;
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }
    }

    /// <summary>
    /// Handles taps on the save menu button. It runs ChangeEmailCommand with a null parameter and
    /// then the action it was given. It inherits from Java.Lang.Object so that it can be passed to
    /// Android as an IOnClickListener.
    /// </summary>
    class MenuButtonClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly EditEmailViewModel _vm;
        private readonly Action _postAction;

        internal MenuButtonClickListener(EditEmailViewModel vm, Action postAction)
        {
            _vm = vm;
            _postAction = postAction;
        }

        public void OnClick(View v)
        {
            _vm.ChangeEmailCommand.Execute(null);
            _postAction();
        }
    }
}
