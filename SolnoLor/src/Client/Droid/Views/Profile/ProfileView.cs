/*
 * Shows the profile screen: the user's avatar, an information banner, and two bindable lists for
 * documents and for additional information, all fed from the profile view model. OnCreateView
 * binds the layout, loads the avatar with Glide and fills the banner. After that, two
 * PropertyChanged handlers react to changes: one reloads the avatar when PersonalData changes, and
 * the other updates the banner icon, the banner and the lists. OnDataLoaded refreshes both list
 * adapters, and the scroll offset is saved on pause and restored on resume.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Signature;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Entities.Extensions;
using System;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Views.Profile
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ProfileViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.profile.ProfileView")]
	public class ProfileView : BusyCapableMvxFragment<ProfileViewModel>, IMainMenuItem
    {
        /// <summary>
        /// Its vertical offset is saved in OnPause and restored in OnResume.
        /// </summary>
        [BindView(Resource.Id.rootScroll)]
        protected ScrollView RootScroll;
        [BindView(Resource.Id.documentsLinearLayout)]
        protected BindableLinearLayout DocumentsLinearLayout;

        [BindView(Resource.Id.addInfoLinearLayout)]
        protected BindableLinearLayout AddInfoLinearLayout;

        [BindView(Resource.Id.infoBlockHeader)]
        protected TextView InfoBlockHeader;

        [BindView(Resource.Id.templateBanner)]
        protected ViewGroup InfoBlock;

        [BindView(Resource.Id.infoBanner)]
        protected ViewGroup BannerTemplate;

        [BindView(Resource.Id.infoBlockText)]
        protected TextView InfoBlockText;

        [BindView(Resource.Id.infoBlockIcon)]
        protected ImageView InfoBlockIcon;

        [BindView(Resource.Id.controlPanelButton)]
        protected Button Text;
        [BindView(Resource.Id.cl_lay)]
        protected RelativeLayout MainLayout;

        /// <summary>
        /// Last saved scroll offset in pixels; zero means the top, which needs no restore.
        /// </summary>
        private int _scrollPosition;
        
        [BindView(Resource.Id.personalDataAvatar)]
        protected ImageView PersonalDataAvatar;

        [BindView(Resource.Id.editAvatarButton)]
        protected FrameLayout ButtonChangeAvatar;

        /// <summary>
        /// Placeholder for avatar loads. It starts as the no-avatar drawable and is replaced by
        /// whatever drawable GlideSavingPlaceholderTarget hands back, so the next load shows that
        /// image while it runs.
        /// </summary>
        private Drawable placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.ic_no_avatar_40);

        /// <summary>
        /// Turns on the options menu and sets CanGoBackFromErrorView to false before any view
        /// exists.
        /// </summary>
        public ProfileView()
        {
			this.HasOptionsMenu = true;
			CanGoBackFromErrorView = false;
        }

		/// <summary>
		/// Reports this page as the Profile section through IMainMenuItem.
		/// </summary>
		public Section Section => Section.Profile;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			base.OnCreateView(inflater, container, savedInstanceState);
		    View v = this.BindingInflate(Resource.Layout.profile_view, null);
            Cheeseknife.Bind(this, v);


            // Loads Roboto Medium from the app's assets for the control-panel button.
            Typeface typeface = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/Roboto-Medium.ttf");
            Text.SetTypeface(typeface, TypefaceStyle.Normal);

		    // The listener only returns true, which lets each draw pass go ahead unchanged.
		    Text.ViewTreeObserver.AddOnPreDrawListener(new SignoutPredrawListener());

            // This handler deals only with PersonalData changes; other properties are handled by
            // ViewModelOnPropertyChanged.
            ViewModel.PropertyChanged += OnPropertyChanged;

            // Skips the avatar load when the image view has no context.
            if (PersonalDataAvatar.Context != null)
            {
                // StringSignature becomes part of Glide's cache key. Using the current millisecond
                // (0 to 999) makes it differ between loads in most cases, so Glide loads the image
                // again instead of reusing the cached result.
                Glide.With(PersonalDataAvatar.Context.ApplicationContext)
                    .Load(Android.Net.Uri.Parse(Settings.AvatarUrl))
                    .Placeholder(placeholder)
                    .Signature(new StringSignature(DateTime.Now.Millisecond.ToString()))
                    .Into(new GlideSavingPlaceholderTarget(PersonalDataAvatar, draw =>
                    {
                        placeholder = draw;
                    }));
            }
            // Fills the banner once from whatever InformationBlock the view model already holds.
            SetInfoBlock();

			return v;
		}

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.PersonalData):
                    // When there is no avatar URL, the placeholder saved from an earlier image is
                    // reset to the no-avatar drawable, so the old avatar is not shown as the
                    // placeholder.
                    if (!Settings.AvatarUrl.HasValue() && PersonalDataAvatar.Context != null)
                    {
                        placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.ic_no_avatar_40);
                    }

                    if (PersonalDataAvatar.Context != null)
                    {
                        Glide.With(PersonalDataAvatar.Context.ApplicationContext)
                            .Load(Android.Net.Uri.Parse(Settings.AvatarUrl))
                            .Placeholder(placeholder)
                            .Signature(new StringSignature(DateTime.Now.Millisecond.ToString()))
                            .DontAnimate()
                            .Into(new GlideSavingPlaceholderTarget(PersonalDataAvatar, draw =>
                            {
                                placeholder = draw;
                            }));
                    }
                    break;
            }
        }

        public override void OnPause()
        {
            // Example: after scrolling down 480 pixels, 480 is kept here and OnResume scrolls back
            // to (0, 480).
            _scrollPosition = RootScroll.ScrollY;
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            if (_scrollPosition != 0)
            {
                RootScroll.ScrollTo(0, _scrollPosition);
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.InformationBlock):
                    {
                        // A null block gives a null type, which matches no case, so the icon is
                        // left unchanged and SetInfoBlock then hides the banner.
                        switch (ViewModel.InformationBlock?.Type)
                        {
                            case InformationBlockType.Info:
                            case InformationBlockType.Bio:
                            case InformationBlockType.Information:
                                InfoBlockIcon.SetImageResource(2130837639);
                                break;
                            case InformationBlockType.Document:
                            case InformationBlockType.DocumentComplete:
                                InfoBlockIcon.SetImageResource(2130837632);
                                break;
                            case InformationBlockType.BioComplete:
                                InfoBlockIcon.SetImageResource(2130837622);
                                break;
                            case InformationBlockType.InformationComplete:
                                InfoBlockIcon.SetImageResource(2130838201);
                                break;
                        }
                        SetInfoBlock();
                        break;
                    }
                // Replaces the documents adapter's items and redraws the list. The adapter must be
                // a BindableLinearLayoutAdapter, or the cast throws.
                case nameof(ViewModel.Documentation):
                    {
                        ((BindableLinearLayoutAdapter)DocumentsLinearLayout.Adapter).ItemsSource = ViewModel.Documentation;
                        ((BindableLinearLayoutAdapter)DocumentsLinearLayout.Adapter).NotifyDataSetChanged();
                        break;
                    }
                // Same refresh as above, for the additional-information list.
                case nameof(ViewModel.AdditionalInformation):
                    {
                        ((BindableLinearLayoutAdapter)AddInfoLinearLayout.Adapter).ItemsSource = ViewModel.AdditionalInformation;
                        ((BindableLinearLayoutAdapter)AddInfoLinearLayout.Adapter).NotifyDataSetChanged();
                        break;
                    }
            }
        }

        /// <summary>
        /// Reassigns both lists' items together once the view model reports that its data has
        /// loaded.
        /// </summary>
        private void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            ((BindableLinearLayoutAdapter)DocumentsLinearLayout.Adapter).ItemsSource = ViewModel.Documentation;
            ((BindableLinearLayoutAdapter)DocumentsLinearLayout.Adapter).NotifyDataSetChanged();
            ((BindableLinearLayoutAdapter)AddInfoLinearLayout.Adapter).ItemsSource = ViewModel.AdditionalInformation;
            ((BindableLinearLayoutAdapter)AddInfoLinearLayout.Adapter).NotifyDataSetChanged();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            HideKeyboard();

            // When ViewModel is still null here, neither handler is attached, and the matching
            // check in OnDestroy skips their removal.
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
                ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
            }
        }

        /// <summary>
        /// Shows or hides the banner from InformationBlock. Header and text are set only when
        /// non-null, so a null header keeps the header text shown before, and the text view is
        /// hidden when the text is null. With no block at all, the banner is hidden.
        /// </summary>
        private void SetInfoBlock()
        {
            if (ViewModel != null)
            {
                if (ViewModel.InformationBlock != null)
                {
                    InfoBlock.SetBooleanVisibility(ViewModel.InformationBlock.IsVisible);
                    if (ViewModel.InformationBlock.Header != null)
                    {
                        InfoBlockHeader.TextFormatted = Helpers.HtmlHelper.FromHtml(ViewModel.InformationBlock.Header);
                    }
                    if (ViewModel.InformationBlock.Text != null)
                    {
                        InfoBlockText.TextFormatted = Helpers.HtmlHelper.FromHtml(ViewModel.InformationBlock.Text);
                    }

                    InfoBlockText.SetBooleanVisibility(ViewModel.InformationBlock.Text != null);

                    // SetInfoBlock runs on creation and on each InformationBlock change, so this
                    // check attaches the tap handler once instead of adding another on every call.
                    if (!BannerTemplate.HasOnClickListeners)
                        BannerTemplate.Click += (sender, e) => { ViewModel.SelectInformationBlockCommand.Execute(null); };
                }
                else
                {
                    InfoBlock.SetBooleanVisibility(false);
                }
            }
        }

        /// <summary>
        /// Shows a dialog with the title, the content and a button that copies the content to the
        /// clipboard. Nothing happens when no activity is current. With empty content the device
        /// still vibrates, but no dialog appears.
        /// </summary>
        private void ShowCopyPopup(string title, string content)
        {
            if (AppCondition.Instance.CurrentActivity != null)
            {
                Utils.Vibrate(20);
                if (!string.IsNullOrEmpty(content))
                {
                    var alert = new Android.App.AlertDialog.Builder(this.Context);
                    alert.SetTitle(title);
                    alert.SetMessage(content);
                    alert.SetPositiveButton("Копировать", (o, e) =>
                    {
                        ((Android.Text.ClipboardManager)Context.GetSystemService(Context.ClipboardService)).Text = content;
                    });
                    alert.Create().Show();
                }
            }
        }

        /// <summary>
        /// Detaches the handlers added in OnViewCreated, with the same guard against a null
        /// ViewModel.
        /// </summary>
        public override void OnDestroy()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
            }
            base.OnDestroy();
        }
        /// <summary>
        /// Pre-draw listener attached to the control-panel button in OnCreateView.
        /// </summary>
        private class SignoutPredrawListener : Java.Lang.Object, ViewTreeObserver.IOnPreDrawListener
        {
            public bool OnPreDraw()
            {
                return true;
            }
        }

    }
}
