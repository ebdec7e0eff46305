/*
 * Shows the profile screen in the root view model's content frame. OnCreateView inflates a bound
 * layout, loads the avatar from the URL in settings, and draws an information banner from the view
 * model. Once OnCreateView has subscribed to PropertyChanged, a FullName change reloads the
 * avatar, and an InformationBlock change picks the banner icon and refreshes the banner through
 * SetInfoBlock. The placeholder field is shared between loads: each load shows it, and the
 * target's callback replaces it with the drawable it receives, so the next load starts from that
 * image. OnDestroy removes the handler that OnCreateView added.
 */
using System;
using System.ComponentModel;
using Android.Util;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common;
using SolnoLor.Common.Business.ViewModels;
using SolnoLor.Common.Business.ViewModels.Profile;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using Com.Bumptech.Glide.Signature;
using Java.Lang;
using Object = Java.Lang.Object;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, IsCacheableFragment = true,AddToBackStack = true, ViewModelType = typeof(ProfileViewModel))]
    [Register("solnolor.business.droid.views.profile.ProfileView")]
    public class ProfileView : BusyCapableMvxFragment<ProfileViewModel>, IMainMenuItem
    {
        /// <summary>
        /// Cheeseknife.Bind in OnCreateView fills these fields from the inflated profile layout, so
        /// they stay null until that call has run.
        /// </summary>
        [BindView(Resource.Id.profile_information_banner_header)]
        protected TextView InfoBlockHeader;

        [BindView(Resource.Id.profile_information_banner)]
        protected ViewGroup InfoBlock;

        [BindView(Resource.Id.profile_information_banner_template)]
        protected ViewGroup BannerTemplate;

        [BindView(Resource.Id.profile_information_banner_text)]
        protected TextView InfoBlockText;

        [BindView(Resource.Id.profile_information_banner_icon)]
        protected ImageView InfoBlockIcon;

        [BindView(Resource.Id.profile_logout_button)]
        protected Button LogoutButton;

        [BindView(Resource.Id.profile_personaldata_avatar)]
        protected ImageView PersonalDataAvatar;

        /// <summary>
        /// Created once per fragment instance from the application context. After that it is
        /// overwritten by each avatar load's callback, and by the nophoto_vimedium logo when there
        /// is no avatar URL.
        /// </summary>
        private Android.Graphics.Drawables.Drawable placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.nophoto);

        public ProfileView()
        {
            // Options-menu callbacks reach this fragment only because this flag is set.
            HasOptionsMenu = true;
            this.CanGoBackFromErrorView = false;
        }

        public Section Section => Section.Profile;

        /// <summary>
        /// Null whenever the bound view model is not a ProfileViewModel_Business, because the cast
        /// uses "as".
        /// </summary>
        public ProfileViewModel_Business Vm => ViewModel as ProfileViewModel_Business;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Handlers are attached to the layout inflated here, not to any view the base call may
            // have created.
            View view = this.BindingInflate(Resource.Layout.profile, null);

            Cheeseknife.Bind(this, view);

            var font = Typeface.CreateFromAsset(Application.Context.Assets, "fonts/Roboto-Medium.ttf");
            LogoutButton.SetTypeface(font, TypefaceStyle.Normal);

            // SignoutPredrawListener returns true, so the button's drawing goes ahead unchanged.
            LogoutButton.ViewTreeObserver.AddOnPreDrawListener(new SignoutPredrawListener());

            // Glide needs the avatar view's context, so the load is skipped while that context is
            // null.
            if (PersonalDataAvatar.Context != null)
            {
                Glide.With(PersonalDataAvatar.Context.ApplicationContext)
                    .Load(Android.Net.Uri.Parse(SolnoLor.Common.Helpers.Settings.AvatarUrl))
                    .Placeholder(placeholder)
                    .Signature(new StringSignature(DateTime.Now.Millisecond.ToString()))
                    .Into(new GlideSavingPlaceholderTarget(PersonalDataAvatar, (draw) =>
                    {
                        // The loaded drawable becomes the placeholder, so a later reload shows the
                        // last avatar while it fetches.
                        placeholder = draw;
                    }));
            }

            // Draws the banner from whatever InformationBlock the view model already holds; later
            // changes arrive through ViewModelOnPropertyChanged.
            SetInfoBlock();

            if(ViewModel != null)
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            return view;
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.FullName):
                    // With no avatar URL (HasValue() false), the placeholder switches to the logo
                    // drawable, so that is what the load shows.
                    if (!SolnoLor.Common.Helpers.Settings.AvatarUrl.HasValue() && PersonalDataAvatar.Context != null)
                    {
                        placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.nophoto_vimedium_80x80_logo);
                    }
                    if(PersonalDataAvatar.Context != null)
                    Glide.With(PersonalDataAvatar.Context.ApplicationContext)
                        .Load(Android.Net.Uri.Parse(SolnoLor.Common.Helpers.Settings.AvatarUrl))
                        .Placeholder(placeholder)
                        .Signature(new StringSignature(DateTime.Now.Millisecond.ToString()))
                        .DontAnimate()
                        .Into(new GlideSavingPlaceholderTarget(PersonalDataAvatar, (draw) =>
                        {
                            placeholder = draw;
                        }));
                    break;
                case nameof(ViewModel.InformationBlock):
                    // A null InfoBlock leaves the icon as it was and SetInfoBlock hides the banner;
                    // a type not listed here reaches the default branch and throws.
                    switch (ViewModel.InformationBlock?.Type)
                    {
                        // Several types share info_icon. For each listed type only the icon
                        // changes here; header, text and visibility come from SetInfoBlock below.
                        case InformationBlockType.Attention:
                            InfoBlockIcon.SetImageResource(Resource.Drawable.ico_warning);
                            break;
                        case InformationBlockType.BankingExpert:
                            InfoBlockIcon.SetImageResource(Resource.Drawable.kommersant);
                            break;
                        case InformationBlockType.Info:
                        case InformationBlockType.Organization:
                        case InformationBlockType.BankingIdentity:
                        case InformationBlockType.InputInn:
                            InfoBlockIcon.SetImageResource(Resource.Drawable.info_icon);
                            break;
                        case InformationBlockType.MOEX:
                            InfoBlockIcon.SetImageResource(Resource.Drawable.moex);
                            break;
                        case InformationBlockType.None:
                        case null:
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    SetInfoBlock();
                    break;
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            HideKeyboard();
        }

        /// <summary>
        /// Does nothing without a view model. With a null InformationBlock it only hides the
        /// banner. Otherwise visibility follows IsVisible, and a null Header or Text leaves the
        /// earlier formatted text in place.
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
                    // The body line collapses when the block has no Text, even if the banner
                    // itself is visible.
                    InfoBlockText.SetBooleanVisibility(ViewModel.InformationBlock.Text != null);
                    // SetInfoBlock runs on every InformationBlock change. Subscribing to Click
                    // registers a click listener, so this check attaches the handler only once
                    // instead of stacking one per call.
                    if (!BannerTemplate.HasOnClickListeners)
                        BannerTemplate.Click += (sender, e) => ViewModel.SelectInformationBlockCommand.Execute(null);
                }
                else
                {
                    InfoBlock.SetBooleanVisibility(false);
                }
            }
        }

        /// <summary>
        /// Nothing happens without a current activity. With empty content the device still
        /// vibrates, but no dialog opens.
        /// </summary>
        private void ShowCopyPopup(string title, string content)
        {
            if (AppCondition.Instance.CurrentActivity != null)
            {
                Utils.Vibrate(20);
                if (!string.IsNullOrEmpty(content))
                {
                    Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Context);

                    builder.SetTitle(title);
                    builder.SetMessage(content);
                    // The positive button puts the full content string on the system clipboard.
                    builder.SetPositiveButton("Копировать", (object o, DialogClickEventArgs e) =>
                    {
                        Android.Content.ClipboardManager clipboard = (Android.Content.ClipboardManager)Context.GetSystemService(Context.ClipboardService);
                        clipboard.Text = content;
                    });

                    builder.Create().Show();
                }
            }
        }

        public override void OnDestroy()
        {
            // Removes the handler that OnCreateView added, so the view model no longer calls back
            // into this destroyed fragment.
            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            base.OnDestroy();
        }

        private class SignoutPredrawListener : Object, ViewTreeObserver.IOnPreDrawListener
        {
            public bool OnPreDraw()
            {
                return true;
            }
        }
    }
}
