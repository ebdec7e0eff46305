/*
 * Shows a blocking screen whose button and picture depend on the view model's banner level, and
 * controls whether the user may leave it. OnCreate wires the single action button either to
 * opening a store page through GoToAppStore or to the view model's ActionCommand. It then loads
 * the picture from a remote address, or falls back to a local drawable chosen by a converter.
 * OnBackPressed checks the view model's CanGoBack and, when leaving is not allowed, sends the user
 * to the home screen instead of closing the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using Android.Net;
using Com.Bumptech.Glide.Load.Engine;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Entities.Banners;
using static Android.Views.View;

namespace SolnoLor.Client.Droid.Views
{
    [Activity(Name = "solnolor.client.droid.views.AppBlockView",
              Theme = "@style/AppTheme.NoActionBar")]
    public class AppBlockView : BusyCapableView
    {
        private Android.Widget.Button _actionButton;
        private ImageView _disclamerImage;

        /// <summary>
        /// Null when the bound view model is not an AppBlockViewModel; every member below uses it
        /// without a check, so the activity needs that view model type.
        /// </summary>
        private AppBlockViewModel AppBlockVm => ViewModel as AppBlockViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.applock_layout);

            _actionButton = FindViewById<Android.Widget.Button>(Resource.Id.action_button);
            _disclamerImage = FindViewById<ImageView>(Resource.Id.disclamer_image);

            // Example: None and FalloutUpdate both give a Refresh button that opens the store.
            // OldUpdate gives a Continue button that runs ActionCommand. Any other level also runs
            // ActionCommand, with the view model's TextButton as the label, or Continue when
            // TextButton is null.
            switch (AppBlockVm.BannerLevel)
            {
                case BanerLevel.None:
                case BanerLevel.FalloutUpdate:
                    _actionButton.Text = StringResources.Refresh;
                    _actionButton.Click += (sender, e) => GoToAppStore();
                    break;
                case BanerLevel.OldUpdate:
                    _actionButton.Text = StringResources.Continue;
                    _actionButton.Click += (sender, e) => AppBlockVm.ActionCommand.Execute();
                    break;
                default:
                    _actionButton.Click += (sender, e) => AppBlockVm.ActionCommand.Execute();
                    _actionButton.Text = AppBlockVm.TextButton ?? StringResources.Continue;
                    break;
            }

            if (!string.IsNullOrEmpty(AppBlockVm.Img))
            {
                // Disk caching is switched off, so each time the screen opens the image is fetched
                // again rather than taken from a stored copy.
                Com.Bumptech.Glide.Glide.With(this).Load(AppBlockVm.Img).
                    DiskCacheStrategy(DiskCacheStrategy.None).Into(_disclamerImage);
            }
            else
            {
                var converter = new DisclamerImageConverter();
                // The converter receives only the banner level; its result is cast to int and used
                // as a drawable resource id.
                _disclamerImage.SetImageResource((int) converter.Convert(
                    AppBlockVm.BannerLevel, null, null, null));
            }
        }

        public override void OnBackPressed()
        {
            if (AppBlockVm.CanGoBack)
            {
                base.OnBackPressed();
            }
            else
            {
                // Launching the home screen as a new task sends the app to the background but
                // keeps this activity, so the block screen is still there when the user returns.
                var intent = new Intent(Intent.ActionMain);
                intent.AddCategory(Intent.CategoryHome);
                intent.SetFlags(ActivityFlags.NewTask);
                StartActivity(intent);
            }
        }

        public void GoToAppStore()
        {
            // Starts the intent from the activity recorded as current, not from this instance.
            var activity = AppCondition.Instance.CurrentActivity;
            var uri = global::Android.Net.Uri.Parse("https://redirect.appmetrica.yandex.com/serve/APPMETRICA_REDIRECT_ID");
            var intent = new Intent(Intent.ActionView, uri);
            try
            {
                activity.StartActivity(intent);
            }
            catch (Exception)
            {
                // Fallback when the first view intent fails to start: opens the store details page
                // for this app's own package name.
                activity.StartActivity(
                    new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(
                        "http://play.google.com/store/apps/details?id=" +
                        global::Android.App.Application.Context.PackageName)));
            }
        }
    }
}
