/*
 * Full-screen error activity that shows a title and a message passed as intent extras and closes
 * itself once the connection returns. It sets the shared AppCondition.IsErrorShow flag on creation
 * and clears it when leaving. It listens to connection changes only between OnResume and OnPause.
 * Both the toolbar home button and connection recovery go through OnBackPressed. When the user
 * leaves while still offline, it opens the root or the login view model depending on login state.
 */
using System;
using Android.App;
using Android.Net;
using Android.OS;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    using Android.Support.Design.Widget;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Text;
    using Android.Text.Style;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Core.Views;
    using MvvmCross.Platform;
    using System.Linq;
    using View = Android.Views.View;

    [Activity(Theme = "@style/AppTheme", NoHistory = true)]
    public class ErrorView : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Shared flag that tells the rest of the app an error screen is showing; OnBackPressed
            // resets it to false.
            AppCondition.IsErrorShow = true;

            SetContentView(Resource.Layout.error_layout);

            var titleTextView = FindViewById<TextView>(Resource.Id.textView_title);
            var descTextView = FindViewById<TextView>(Resource.Id.textView_desc);
            var supportButton = FindViewById<Button>(Resource.Id.button_support);

            supportButton.Text = "Поддержка";

            var showSupport = Intent.GetBooleanExtra("show_support", true);

            titleTextView.Text = Intent.GetStringExtra("title");
            // The title shows only when it is not empty.
            Utils.SetBooleanVisibility(titleTextView, !string.IsNullOrEmpty(titleTextView.Text));
            titleTextView.Text.ToUpper().Contains("ИНТЕРНЕТ");
            // The support button is hidden here whatever the extras say; its Click handler below
            // stays attached.
            Utils.SetBooleanVisibility(supportButton, false);

            descTextView.Text = Intent.GetStringExtra("message");

            supportButton.Click += (s, ev) =>
            {
                var dispatcher = Mvx.Resolve<IMvxViewDispatcher>();
                var request = new MvxViewModelRequest(typeof(SupportViewModel), null, null);
                dispatcher.ShowViewModel(request);
            };

            SetupToolBar();

            // ActionBar returns the support action bar, which exists only after SetupToolBar has
            // installed the toolbar.
            if (ActionBar != null)
                PrepareActionBar();
        }

        private void SetupToolBar()
        {
            var toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            var titleView = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
            titleView?.SetTextSize(ComplexUnitType.Sp, 18);
            if (toolbar != null)
            {
                var button = toolbar.FindViewById<View>(Resource.Id.button_filter);
                if (button != null)
                {
                    Utils.SetBooleanVisibility(button, false);
                }

                SetSupportActionBar(toolbar);
            }
        }

        /// <summary>
        /// Hides the platform ActionBar property, so code in this class works with the support
        /// toolbar set up in SetupToolBar.
        /// </summary>
        public global::Android.Support.V7.App.ActionBar ActionBar => SupportActionBar;

        public void AppStateChanged(object sender, NetworkInfo.DetailedState e)
        {
            // Acts only on a change that leaves the app connected. Leaving goes through
            // OnBackPressed, so the flag reset and the result are the same as for a manual back
            // press.
            if (AppCondition.IsConnected)
            {
                OnBackPressed();
            }
        }


        protected override void OnResume()
        {
            base.OnResume();

            // Subscribed in OnResume and removed in OnPause, so connection changes are handled
            // only while the screen is in the foreground, and the shared event holds no reference
            // to a paused instance.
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

            // Example: still offline with IsLogined and HadLogged both true opens the root view
            // model; if either is false, the login view model opens. When connected, the activity
            // just finishes and the screen below shows again.
            if (!AppCondition.IsConnected)
            {
                var request = AppCondition.IsLogined && AppCondition.HadLogged ?
                    new MvxViewModelRequest(typeof(RootViewModel), null, null) :
                    new MvxViewModelRequest(typeof(LoginViewModel), null, null);
                Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
            }

            // The activity always finishes with an Ok result, whichever branch ran above.
            SetResult(Result.Ok);
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every menu item, including the home arrow, is handled as a back press.
            OnBackPressed();

            return true;
        }

        protected virtual void PrepareActionBar()
        {
            // When the extra is missing it defaults to true, so the up arrow is shown.
            var canGoBackFromErrorView = Intent.GetBooleanExtra("canGoBackFromErrorView", true);
            ActionBar.SetHomeButtonEnabled(canGoBackFromErrorView);
            ActionBar.SetDisplayHomeAsUpEnabled(canGoBackFromErrorView);
            ActionBar.SetDisplayShowTitleEnabled(true);
            var formTitle = Intent.GetStringExtra("formTitle");
            if (string.IsNullOrEmpty(formTitle))
            {
                formTitle = "Ошибка";
            }

            // Up to API level 18 the title is set as plain text. Above that, it is drawn at 80% of
            // normal size through a span over the whole string.
            if ((int) Build.VERSION.SdkInt <= 18)
            {
                ActionBar.Title = formTitle;
            }
            else
            {
                var s = new SpannableString(formTitle);
                s.SetSpan(new RelativeSizeSpan(0.8f), 0, s.Length(), SpanTypes.ExclusiveExclusive);
                ActionBar.TitleFormatted = s;
            }
        }
    }
}
