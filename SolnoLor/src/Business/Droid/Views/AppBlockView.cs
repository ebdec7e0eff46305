/*
 * Activity that shows a blocking banner screen for the AppBlockViewModel supplied through
 * ViewModel. OnCreate binds the layout and picks the action button's caption and click handler
 * from the banner level. It loads the picture from the view model's image address through Glide,
 * or from a drawable chosen by DisclamerImageConverter when no address is set. OnBackPressed
 * closes the activity normally only when CanGoBack is set; otherwise it starts the home screen
 * instead of closing.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using System;
using SolnoLor.Business.Droid.Converters;
using SolnoLor.Entities.Banners;

namespace SolnoLor.Business.Droid.Views
{
    [Activity(Name = "solnolor.business.droid.views.AppBlockView", Theme = "@style/AppTheme.NoActionBar")]
    public class AppBlockView : BusyCapableView
    {
        [BindView(Resource.Id.retryButton)] private Android.Widget.Button _actionButton;
        [BindView(Resource.Id.disclamer_Img)] private ImageView _disclamerImage;

        private AppBlockViewModel AppBlockVm => ViewModel as AppBlockViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.disclamer_view);
            // Cheeseknife.Bind must run after SetContentView because it fills _actionButton and
            // _disclamerImage from the inflated layout; before it both fields are null and the
            // switch below would throw.
            Cheeseknife.Bind(this);

            // None and Essential share the refresh caption and open the store page. Additional
            // runs ActionCommand under the continue caption. Any other level also runs
            // ActionCommand, but TextButton overrides the caption and the continue text is used
            // only when TextButton is null.
            switch (AppBlockVm.BannerLevel)
            {
                case BanerLevel.None:
                case BanerLevel.Essential:
                    _actionButton.Text = StringResources.Refresh;
                    _actionButton.Click += (sender, e) => { GoToAppStore(); };
                    break;
                case BanerLevel.Additional:
                    _actionButton.Text = StringResources.Continue;
                    _actionButton.Click += (sender, e) => { AppBlockVm.ActionCommand.Execute(); };
                    break;
                default:
                    _actionButton.Click += (sender, e) => { AppBlockVm.ActionCommand.Execute(); };
                    _actionButton.Text = AppBlockVm.TextButton ?? StringResources.Continue;
                    break;
            }

            if (!string.IsNullOrEmpty(AppBlockVm.Img))
            {
                // DiskCacheStrategy.None keeps Glide from writing this image to its disk cache, so
                // a later opening cannot be served from a stored file.
                Glide.With(this).Load(AppBlockVm.Img).DiskCacheStrategy(DiskCacheStrategy.None).Into(_disclamerImage);
            }
            else
            {
                var bannerConverter = new DisclamerImageConverter();
                // The converter is given only the banner level, and its result is cast to int
                // because SetImageResource takes a drawable resource id.
                _disclamerImage.SetImageResource((int) bannerConverter.Convert(AppBlockVm.BannerLevel, null, null, null));
            }
        }

        public override void OnBackPressed() {
            if (AppBlockVm.CanGoBack) {
                base.OnBackPressed();
            } else {
                // ActionMain with CategoryHome brings up the home screen, and NewTask lets it
                // start in its own task; this activity is not finished.
                var startMain = new Intent(Intent.ActionMain);
                startMain.AddCategory(Intent.CategoryHome);
                startMain.SetFlags(ActivityFlags.NewTask);
                StartActivity(startMain);
            }
        }

        public void GoToAppStore()
        {
            // The intent is started from the activity that AppCondition currently records, not
            // from this instance.
            var ctx = AppCondition.Instance.CurrentActivity;
            try
            {
                var uri = Android.Net.Uri.Parse("https://redirect.appmetrica.yandex.com/serve/601743354484589663");
                var myAppLinkToGo = new Intent(Intent.ActionView, uri);
                ctx.StartActivity(myAppLinkToGo);
            }
            catch (System.Exception)
            {
                // If starting the first link throws, for example when no app can handle it, the
                // fallback builds a store details link from this package's name.
                ctx.StartActivity(new Intent(Intent.ActionView,
                    Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + Application.Context.PackageName)));
            }
        }
    }
}
