/*
 * Lets the user choose an address by typing into a search field and picking from suggestions shown
 * in a list below it, and edit the zip code and a no-flat switch. Typed text, the zip and the
 * switch state are pushed into AddressEditViewModel, and HandlePropertyChanged pushes the model's
 * changes back into the widgets and adapter, so one value often travels both ways.
 * ChangeRecyclerVisibility decides whether the suggestions show and sets the window's keyboard
 * mode. ChangeSearchTextAppearance toggles the missing-apartment error state. The Done menu item
 * is rebuilt through InvalidateOptionsMenu when CanSave changes, but only after
 * OnCreateOptionsMenu has run once.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Content;
using Android.Provider;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using View = Android.Views.View;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Profile
{
    /// <summary>
    /// Shown in the RootViewModel host's content_frame, kept on the back stack and cached, so the
    /// same instance and its fields outlive a visit to another screen and back.
    /// </summary>
    [MvxFragment(typeof(RootViewModel),
        Resource.Id.content_frame,
        false,
        ViewModelType = typeof(AddressEditViewModel),
        AddToBackStack = true,
        IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.profile.AddressEditView")]
    public class AddressEditView
        : BusyCapableMvxFragment<AddressEditViewModel>, View.IOnTouchListener
    {
        private AppCompatEditText _zipEdit;
        private AppCompatEditText _addressEditText;
        private RecyclerView _suggestionsRecycler;
        private AdressTipsRecyclerAdapter _suggestionsAdapter;
        private TextInputLayout _addressEditLayout;
        /// <summary>
        /// Set by the first OnCreateOptionsMenu; until then SetCanSave ignores CanSave changes
        /// because there is no menu to rebuild.
        /// </summary>
        private bool _dataInitialized;
        private bool _canSave;
        private SwitchCompat _noFlatSwitch;
        private TextInputLayout _zipEditLayout;
        /// <summary>
        /// Set when Done is tapped so the next OnResume empties the search field, which the cached
        /// fragment would otherwise still show.
        /// </summary>
        private bool _newAddress = false;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is discarded; the MvvmCross binding inflate builds the layout this
            // fragment returns.
            var ignored = base.OnCreateView(inflater, container, savedInstanceState);
            ignored = this.BindingInflate(Resource.Layout.address_edit_view_layout, null);

            _addressEditText = ignored.FindViewById<AppCompatEditText>(Resource.Id.searchAddressEditText);
            _addressEditLayout = ignored.FindViewById<TextInputLayout>(Resource.Id.searchAddressEditLayout);
            // Each edit is pushed to SearchText, collapses a visible suggestion list once the text
            // drops under three characters, refilters the adapter and re-evaluates the error
            // state.
            _addressEditText.TextChanged += (sender, e) =>
            {
                if (ViewModel != null)
                    ViewModel.SearchText = e.Text.ToString();
                // Case when text and previous search is TOO short
                if (ViewModel.SearchText.Length < 3 && _suggestionsRecycler.Visibility == ViewStates.Visible)
                    ChangeRecyclerVisibility();

                _suggestionsAdapter.FilterString = e.Text.ToString();
                ChangeSearchTextAppearance();
            };
            // OnTouch turns a tap on the field's right-hand drawable into clearing the text.
            _addressEditText.SetOnTouchListener(this);

            _zipEdit = ignored.FindViewById<AppCompatEditText>(Resource.Id.searchZipEditText);
            _zipEditLayout = ignored.FindViewById<TextInputLayout>(Resource.Id.searchZipEditLayout);
            // Copies the zip into NewAddress and shows a fixed error under the field while it is
            // empty, for example after the last digit is deleted.
            _zipEdit.TextChanged += (sender, e) =>
            {
                if (ViewModel != null && ViewModel.NewAddress != null)
                    ViewModel.NewAddress.ZipCode = e.Text.ToString();
                if (_zipEdit.Text == "")
                {
                    _zipEditLayout.ErrorEnabled = true;
                    _zipEditLayout.Error = "Введите индекс";
                    return;
                }
                _zipEditLayout.ErrorEnabled = false;
            };
            // Gaining focus on the zip field re-checks the apartment error against the current
            // search state.
            _zipEdit.FocusChange += (sender, e) =>
            {
                if (e.HasFocus)
                    ChangeSearchTextAppearance();
            };
            _noFlatSwitch = ignored.FindViewById<SwitchCompat>(Resource.Id.noFlatSwitch);
            _noFlatSwitch.CheckedChange += OnCheckedChanged;

            _suggestionsRecycler = ignored.FindViewById<RecyclerView>(Resource.Id.recyclerSuggest);
            _suggestionsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity));

            // The adapter is handed the view model's SelectEntryCommand and
            // GoToManualAddressCommand directly; its header hint and footer visibility are set
            // later from HintFocused and CanGoToManualAddress.
            _suggestionsAdapter = new AdressTipsRecyclerAdapter(ParentActivity,
                ViewModel.SelectEntryCommand,
                ViewModel.GoToManualAddressCommand);
            _suggestionsRecycler.SetAdapter(_suggestionsAdapter);

            // From here on, model changes reach the widgets through HandlePropertyChanged.
            ViewModel.PropertyChanged += HandlePropertyChanged;

            ChangeSearchTextAppearance();
            HasOptionsMenu = true;
            // Pan mode keeps the layout size fixed when the keyboard opens;
            // ChangeRecyclerVisibility later switches the window to resize mode.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

            return ignored;
        }

        /// <summary>
        /// Writes the switch state to HasNoFlat; when HasNoFlat then reports a change,
        /// HandlePropertyChanged sets Checked back to the same value.
        /// </summary>
        public void OnCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            if (ViewModel != null)
                ViewModel.HasNoFlat = args.IsChecked;
        }

        /// <summary>
        /// Shows the suggestions again if the model still qualifies, otherwise focuses the address
        /// field and asks for the keyboard; after a save the field is emptied, which also empties
        /// SearchText through TextChanged.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            ChangeRecyclerVisibility(true);
            if (_newAddress)
            {
                _addressEditText.Text = string.Empty;
                _newAddress = false;
            }
        }

        /// <summary>
        /// Hides the suggestion list and the keyboard so neither stays over the next screen.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            ChangeRecyclerVisibility();
            HideKeyboard();
        }

        /// <summary>
        /// Clears the address text when a finger lifts at or to the right of the left edge of the
        /// right compound drawable, and consumes that touch; any other touch returns false so the
        /// field handles it normally.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            // Index into GetCompoundDrawables, whose array is ordered left, top, right, bottom.
            int DrawableRight = 2;

            if (e.Action == MotionEventActions.Up)
            {
                // Example: with Right at 1000 and a drawable 64 pixels wide, a release at RawX 936
                // or more clears the field.
                if (e.RawX >= (_addressEditText.Right - _addressEditText.GetCompoundDrawables()[DrawableRight].Bounds.Width()))
                {
                    _addressEditText.Text = string.Empty;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a Done action whose enabled state is read from CanSave each time the menu is built;
        /// tapping it runs SaveCommand and marks the next resume for clearing the field.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            if (!_dataInitialized)
            {
                _dataInitialized = true;
            }
            var addMenuItem = menu.Add(StringResources.Save);
            addMenuItem.SetActionView(Resource.Layout.edit_done_action_layout);
            addMenuItem.SetShowAsAction(ShowAsAction.Always);
            var actionView = addMenuItem.ActionView.FindViewById<TextView>(Resource.Id.editProfileInputDone);
            actionView.SetText(Resource.String.Done);
            actionView.Enabled = ViewModel.CanSave;
            actionView.Click += (sender, e) =>
            {
                ViewModel.SaveCommand.Execute();
                _newAddress = true;
            };
        }

        /// <summary>
        /// Called for each CanSave change; invalidating the options menu makes Android call
        /// OnCreateOptionsMenu again, which re-reads CanSave for the Done button.
        /// </summary>
        private void SetCanSave(bool value = true)
        {
            if (_dataInitialized)
            {
                _canSave = value;
                ParentActivity.InvalidateOptionsMenu();
            }
        }

        /// <summary>
        /// Pushes view-model changes into the widgets; properties not listed fall through to
        /// default and are ignored.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.CanSave):
                    SetCanSave(ViewModel.CanSave);
                    break;
                // New suggestion items go to the adapter, then visibility is recomputed because
                // the list may have become null or non-null.
                case nameof(ViewModel.Items):
                    _suggestionsAdapter.SetItems(ViewModel.Items);
                    ChangeRecyclerVisibility();
                    break;
                case nameof(ViewModel.ZipCode):
                    // Writing the zip text raises the zip TextChanged handler, which copies the
                    // value into NewAddress.ZipCode.
                    _zipEdit.Text = ViewModel.ZipCode;
                    break;
                case nameof(ViewModel.SearchText):
                    _suggestionsAdapter.FilterString = ViewModel.SearchText;
                    // Setting Text raises TextChanged, which writes the same value back into
                    // SearchText; SetSelection then puts the cursor after the last character.
                    _addressEditText.Text = ViewModel.SearchText;
                    _addressEditText.SetSelection(_addressEditText.Text.Length);
                    break;
                case nameof(ViewModel.HintFocused):
                    _suggestionsAdapter.HeaderHint = ViewModel.HintFocused;
                    break;
                case nameof(ViewModel.CanGoToManualAddress):
                    _suggestionsAdapter.FooterVisible = ViewModel.CanGoToManualAddress;
                    break;
                case nameof(ViewModel.ShowNoFlatSelector):
                    _noFlatSwitch.SetBooleanVisibility(ViewModel.ShowNoFlatSelector);
                    break;
                case nameof(ViewModel.IsAddresSearchFinished):
                    if (ViewModel.IsAddresSearchFinished)
                        HideKeyboard();
                    break;
                // Toggling no-flat also recomputes suggestion visibility and shows or clears the
                // apartment error.
                case nameof(ViewModel.HasNoFlat):
                    _noFlatSwitch.Checked = ViewModel.HasNoFlat;
                    ChangeRecyclerVisibility();
                    ChangeSearchTextAppearance();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Shows suggestions only while Items is non-null, the search is not finished and
        /// SearchText has at least three characters: with items loaded, "abcd" (4) shows the list
        /// and "ab" (2) hides it. When the list is shown the window resizes and keeps the keyboard
        /// visible; when hidden, keyboardVisible decides between focusing the address field and
        /// requesting the keyboard, or just resizing.
        /// </summary>
        private void ChangeRecyclerVisibility(bool keyboardVisible = false)
        {
            if (ViewModel.Items != null
                && !ViewModel.IsAddresSearchFinished
                && ViewModel.SearchText.Length >= 3)
            {
                Activity.Window.SetSoftInputMode(SoftInput.AdjustResize | SoftInput.StateVisible);
                _suggestionsRecycler.Visibility = ViewStates.Visible;
            }
            else
            {
                if (keyboardVisible)
                {
                    if (ParentActivity != null && _addressEditText != null)
                    {
                        _addressEditText.RequestFocus();
                        ((InputMethodManager)Activity.GetSystemService(Context.InputMethodService))
                            .ShowSoftInput(_addressEditText, ShowFlags.Implicit);
                    }
                    Activity.Window.SetSoftInputMode(SoftInput.AdjustResize | SoftInput.StateVisible);
                }
                else
                {
                    Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
                }
                _suggestionsRecycler.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Marks the address field as missing an apartment when the search is finished, the no-flat
        /// switch is off and the selector is shown: the error text is HintUnfocused, the hint takes
        /// the warning color and the fill-hint style. Otherwise the error is cleared and the
        /// regular hint style is applied.
        /// </summary>
        private void ChangeSearchTextAppearance()
        {
            if (ViewModel != null)
            {
                if (ViewModel.IsAddresSearchFinished
                    && !ViewModel.HasNoFlat
                    && ViewModel.ShowNoFlatSelector)
                {
                    // Shows error state for apartment EditText
                    _addressEditLayout.ErrorEnabled = true;
                    _addressEditLayout.Error = ViewModel.HintUnfocused;

                    Android.Graphics.Color warningColor = new Android.Graphics.Color(ContextCompat.GetColor(ParentActivity, Resource.Color.caldalio_warning));
                    _addressEditText.SetHintTextColor(warningColor);

                    _addressEditLayout.ErrorEnabled = true;
                    _addressEditLayout.SetHintTextAppearance(Resource.Style.caldalio_TextStleInputLayoutOfSearchAddressFillHint);
                }
                else
                {
                    _addressEditLayout.ErrorEnabled = false;
                    _addressEditLayout.Error = string.Empty;
                    // Returning reqular styles
                    _addressEditLayout.SetHintTextAppearance(Resource.Style.caldalio_TextStleInputLayoutOfSearchAddressHint);
                }
            }
        }
    }
}
