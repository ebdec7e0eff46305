/*
 * Activity that shows an error title and message passed in its intent extras, with an optional up
 * arrow and a form title in the action bar. While resumed, it listens to AppCondition's connection
 * events and closes itself once a connection is reported. It raises AppCondition.IsErrorShow on
 * creation and lowers it when the user leaves through back or the up arrow. Leaving while still
 * offline first requests the root screen when the user is logged in and had logged, or the login
 * screen otherwise.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Net;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Webkit;
using CheeseBind;
using HtmlSpannerBindingLib;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace SolnoLor.Business.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", NoHistory = true)]
    public class ErrorView : AppCompatActivity {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The flag stays raised until OnBackPressed lowers it.
            AppCondition.IsErrorShow = true;
            SetContentView(Resource.Layout.error_view);
            var elabel = this.FindViewById<TextView>(Resource.Id.errorTitle);

            var messageLabel = this.FindViewById<TextView>(Resource.Id.message);
            Button supportButton = FindViewById<Button>(Resource.Id.retryButton);
            //set localized text

            supportButton.Text = "Поддержка";
            var showSupport = Intent.GetBooleanExtra("show_support", true);
            elabel.Text = Intent.GetStringExtra("title");
            // The title label is hidden when the title extra is missing or empty.
            Utils.SetBooleanVisibility(elabel, !string.IsNullOrEmpty(elabel.Text));
            var noInternet = elabel.Text.ToUpper().Contains("ИНТЕРНЕТ");
            // The support button starts hidden; its click handler asks the MvvmCross dispatcher to
            // show the support screen.
            Utils.SetBooleanVisibility(supportButton, false);
            messageLabel.Text = Intent.GetStringExtra("message");
            supportButton.Click += (s, ev) => { MvvmCross.Platform.Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest(typeof(SolnoLor.Common.ViewModels.Support.SupportViewModel), null, null)); };
            SetupToolBar();
            // ActionBar maps to SupportActionBar, which exists only after SetupToolBar has
            // installed the toolbar, so this check comes after that call.
            if (ActionBar != null)
                PrepareActionBar();
        }
        
        private void SetupToolBar() {
            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            var title = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
            if (title != null)
            {
                title.SetTextSize(ComplexUnitType.Sp, 18);
            }
            if (toolbar != null)
            {
                var opt = toolbar.FindViewById<View>(Resource.Id.tv_more_options);
                if (opt != null)
                    Utils.SetBooleanVisibility(opt, false);
                SetSupportActionBar(toolbar);
            }
        }

        public Android.Support.V7.App.ActionBar ActionBar => SupportActionBar;
        /// <summary>
        /// Called on connection changes while the activity is resumed. When AppCondition reports a
        /// connection, it takes the same exit path as a back press.
        /// </summary>
        public void AppStateChanged(object sender, Android.Net.NetworkInfo.DetailedState e)
        {
            if (AppCondition.IsConnected)
                OnBackPressed();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribing in OnResume and unsubscribing in OnPause keeps the handler on the shared
            // instance only while this activity is in the foreground, so a paused activity is not
            // closed by connection events.
            AppCondition.Instance.ConnectionStateChanged += AppStateChanged;
        }

        protected override void OnPause()
        {
            AppCondition.Instance.ConnectionStateChanged -= AppStateChanged;
            base.OnPause();
        }

        public override void OnBackPressed()
        {
            AppCondition.IsErrorShow = false;
            if (!AppCondition.IsConnected) {
                // The root screen is requested only when both IsLogined and HadLogged are true;
                // otherwise the login screen is requested.
                MvxViewModelRequest request = AppCondition.IsLogined && AppCondition.HadLogged  ? new MvxViewModelRequest(typeof(SolnoLor.Common.ViewModels.RootViewModel), null, null) : new MvxViewModelRequest(typeof(SolnoLor.Common.ViewModels.LoginViewModel), null, null);
                Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
            }

            // Result.Ok is set whether or not a screen was requested above. NoHistory on the
            // attribute also keeps this activity off the back stack once the user leaves it.
            SetResult(Result.Ok);
            this.Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every menu item, the up arrow included, acts as back.
            this.OnBackPressed();
            return true;
        }

        protected virtual void PrepareActionBar()
        {
            // canGoBackFromErrorView defaults to true, so the up arrow shows unless the caller
            // passes false; an empty or missing formTitle falls back to a fixed default.
            var canGoBack = Intent.GetBooleanExtra("canGoBackFromErrorView", true);
            ActionBar.SetHomeButtonEnabled(canGoBack);
            ActionBar.SetDisplayHomeAsUpEnabled(canGoBack);
            ActionBar.SetDisplayShowTitleEnabled(true);
            var formTitle = Intent.GetStringExtra("formTitle");
            if (string.IsNullOrEmpty(formTitle))
                formTitle = "Ошибка";
            // On API levels up to JellyBeanMr2 the title is set as plain text. Newer levels get
            // the same text shrunk to 80% by a RelativeSizeSpan that covers its whole length.
            if ((int)Android.OS.Build.VERSION.SdkInt <= (int)Android.OS.BuildVersionCodes.JellyBeanMr2)
                ActionBar.Title = formTitle;
            else
            {
                SpannableString s = new SpannableString(formTitle);
                s.SetSpan(new RelativeSizeSpan(0.8f), 0, s.Length(), SpanTypes.ExclusiveExclusive);
                ActionBar.TitleFormatted = s;
            }
        }
    }
}
