/*
 * Edits an INN value in a masked text field, with a tip image toggle and a Save action in the
 * options menu. After each edit, the text watcher reads the view model's CanSubmit, stores it in
 * _canSave and invalidates the options menu. OnCreateOptionsMenu then rebuilds the Save action
 * view with Enabled taken from _canSave. Text watching starts immediately if the view model's data
 * is loaded, or otherwise from its OnDataLoaded event. Tapping Save runs SaveCommand, disables
 * Save and hides the keyboard.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views.Profile
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(InnEditViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class InnEditView : BusyCapableMvxFragment<InnEditViewModel>, ITextWatcher, View.IOnClickListener
	{
		private MaskedEditText _innEditText;
        private bool _canSave;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            _pageTitleCapitalizeFirst = false;

            view = this.BindingInflate(Resource.Layout.edit_inn, null);

            SetExpanders(view);

            _innEditText = view.FindViewById<MaskedEditText>(Resource.Id.inn_edit);
            _innEditText.OnFocusChangeListener = this;
            if (InnEditViewModel.IsDataLoaded)
                _innEditText.AddTextChangedListener(this);
            else
            {
                // The watcher is attached only once the data has arrived, so the save state is
                // computed from loaded data.
                InnEditViewModel.OnDataLoaded += (sender, e) =>
                {
                    _innEditText.AddTextChangedListener(this);
                };
            }

            // Without this flag, OnCreateOptionsMenu is never called and the Save action would not
            // appear.
            HasOptionsMenu = true;

            return view;
        }

        private void SetExpanders(View view)
		{
			var tipButton = view.FindViewById<View>(Resource.Id.profile_inn_tip_button);
			var tipImage = view.FindViewById<ImageView>(Resource.Id.profile_inn_tip_image);
			var modalBackground = view.FindViewById<View>(Resource.Id.profile_inn_tip_image_layout);

			// Each tap hides the keyboard, then toggles the tip: if it is hidden it is shown with
			// the fade-in animation, and otherwise it is hidden without animation.
			tipButton.Click += delegate
			{
				HideKeyboard();
				if (tipImage.Visibility == ViewStates.Gone)
				{
					tipImage.SetBooleanVisibility(true);
					Animation myFadeInAnimation = AnimationUtils.LoadAnimation(Android.App.Application.Context, Resource.Animation.fadein);
					tipImage.Animation = myFadeInAnimation;
					tipImage.Animation.Start();
				}
				else
				{
					tipImage.SetBooleanVisibility(false);
				}
			};
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			// The menu is rebuilt on each InvalidateOptionsMenu call, so this runs again whenever
			// SetCanSave changes the state.
			var item = menu.Add(StringResources.Save);
			item.SetActionView(Resource.Layout.save_menu_item);
			item.SetShowAsAction(ShowAsAction.Always);

			TextView view = item.ActionView.FindViewById<TextView>(Resource.Id.saveMenuItem);
			view.Enabled = this._canSave;
			view.SetText(Resource.String.save_abbrevation);

            // The guard keeps the fragment from being registered as click listener more than once
            // on the same action view.
            if (!view.HasOnClickListeners) 
            {					
                view.SetOnClickListener(this);
            }
        }

		/// <summary>
		/// Stores the flag and forces the menu to be rebuilt, which is the only path by which the
		/// Save button's Enabled state changes.
		/// </summary>
		public void SetCanSave(bool value)
		{
			this._canSave = value;
			ParentActivity.InvalidateOptionsMenu();
		}

        private InnEditViewModel InnEditViewModel { get => (InnEditViewModel)base.ViewModel;  }

        #region interface ITextWatcher
        public void AfterTextChanged(IEditable s)
		{
			// CanSubmit comes from the view model, so its validation decides whether Save is
			// enabled after each edit.
			SetCanSave(InnEditViewModel.CanSubmit);
		}

		public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
		{
		}

		public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
		{
		}
		#endregion
		#region interface View.IOnClickListener
		public void OnClick(View v)
		{
			// Only the save action's id is handled; clicks from any other view fall through and do
			// nothing.
			switch (v.Id)
			{
				case Resource.Id.saveMenuItem:
					InnEditViewModel.SaveCommand.Execute();
					// Save stays disabled after submitting until the next text edit recomputes it
					// from CanSubmit.
					this.SetCanSave(false);
					HideKeyboard();
					break;
			}
		}
		#endregion
    }
}
