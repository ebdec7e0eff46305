/*
 * Edits one masked text field and keeps a Save action in the options menu enabled only while the
 * view model says it can submit. Each edit reaches AfterTextChanged, which stores CanSubmit in
 * _canSave and invalidates the menu, and the rebuilt menu reads _canSave for the Save item.
 * Tapping Save runs the view model's save command and disables the item until the next edit.
 * Tapping the tip row hides the keyboard and toggles a tip image.
 */
using Android.OS;
using Android.Views;
using Android.Text;
using Android.Widget;
using CheeseBind;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvvmCross.Droid.Shared.Attributes.MvxFragment(typeof(Common.ViewModels.RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(InnEditViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class InnEditView
        : BusyCapableMvxFragment<InnEditViewModel>, Android.Text.ITextWatcher, View.IOnClickListener
    {
        private Extensions.MaskedEditText _innEditText;
        private bool _canSave = false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            _pageTitleCapitalizeFirst = false;

            view = this.BindingInflate(SolnoLor.Client.Droid.Resource.Layout.view_inn_edit, null);

            SetExpanders(view);

            _innEditText = view.FindViewById<Extensions.MaskedEditText>(Resource.Id.inn_edit_text);
            _innEditText.OnFocusChangeListener = this;

            // The text watcher is attached only once the view model reports its data loaded, so
            // text set before then does not drive the Save state. If loading is still pending, the
            // OnDataLoaded handler attaches the watcher later.
            if (InnEditViewModel.IsDataLoaded)
            {
                _innEditText.AddTextChangedListener(this);
            }
            else
            {
                InnEditViewModel.OnDataLoaded += (sender, e) => _innEditText.AddTextChangedListener(this);
            }

            HasOptionsMenu = true;

            return view;
        }

        private void SetExpanders(View view)
        {
            var tipHolder = view.FindViewById<View>(Resource.Id.tip_holder);
            var tipImage = view.FindViewById<ImageView>(Resource.Id.tip_image);

            var divider = view.FindViewById<View>(Resource.Id.divider);

            tipHolder.Click += (sender, e) =>
            {
                HideKeyboard();

                // A Gone tip image is shown with a fade-in animation. Any other visibility hides
                // it.
                if (tipImage.Visibility == ViewStates.Gone)
                {
                    Utils.SetBooleanVisibility(tipImage, true);
                    var animation = Android.Views.Animations.AnimationUtils.LoadAnimation(Android.App.Application.Context, Resource.Animation.fadein);
                    tipImage.Animation = animation;
                    tipImage.Animation.Start();
                }
                else
                {
                    Utils.SetBooleanVisibility(tipImage, false);
                }
            };
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			IMenuItem saveItem = menu.Add(StringResources.Save);
			saveItem.SetActionView(Resource.Layout.menu_list_item_action_text);
			saveItem.SetShowAsAction(ShowAsAction.Always);

			// SetActionView inflates a new action view on each menu build, so its enabled state is
			// taken from _canSave every time the menu is invalidated.
			var saveTextView = saveItem.ActionView.FindViewById<TextView>(Resource.Id.title_text_view);
            saveTextView.Enabled = _canSave;
			saveTextView.SetText(Resource.String.Action_Save);

			if (!saveTextView.HasOnClickListeners)
			{
				saveTextView.SetOnClickListener(this);
			}
		}

        /// <summary>
        /// Invalidating the options menu makes the activity rebuild it through OnCreateOptionsMenu,
        /// which is how the Save item picks up the new value.
        /// </summary>
        public void SetCanSave(bool value)
        {
            _canSave = value;
            ParentActivity.InvalidateOptionsMenu();
        }

        #region Properties

        private InnEditViewModel InnEditViewModel => ViewModel;

        #endregion

        #region ITextWatcher implementation

        public void AfterTextChanged(IEditable s)
        {
            SetCanSave(InnEditViewModel.CanSubmit);
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {	
        }

        #endregion

        #region IOnClickListener implementation

        public void OnClick(View v)
        {
            // Only the Save action's text view is handled. After the save command runs, the item
            // is disabled, so another save needs a fresh edit first.
            if (v.Id == Resource.Id.title_text_view)
            {
                InnEditViewModel.SaveCommand.Execute();
                SetCanSave(false);
                HideKeyboard();
            }
        }

        #endregion
    }
}
