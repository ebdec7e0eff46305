// Stand-in for the Android Support v7 AppCompat library (plain host stand-in): AppCompatActivity with its support action bar (kept on the toolbar when one is set) and the AppCompat alert dialog.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V7.App
{
    using View = Android.Views.View;

    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        ActionBar supportActionBar = new ActionBar(null);

        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar => supportActionBar;

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            if (toolbar == null)
            {
                supportActionBar = new ActionBar(null);
                return;
            }
            supportActionBar = new ActionBar(toolbar);
            if (string.IsNullOrEmpty(toolbar.Title))
            {
                toolbar.Title = Title;
            }
            toolbar.NavigationClick += (sender, e) =>
            {
                var home = new Android.Views.MenuItem(this, 0, Android.Resource.Id.Home, 0, new Java.Lang.String(string.Empty), null);
                OnMenuItemSelected(0, home);
            };
            InvalidateOptionsMenu();
        }
    }

    /// <summary>The support action bar: on a toolbar when one was set, else a plain record of its settings.</summary>
    public class ActionBar : Java.Lang.Object
    {
        const int DisplayHomeAsUp = 4;
        const int DisplayShowCustom = 16;
        const int DisplayShowHome = 2;
        const int DisplayShowTitle = 8;
        const int DisplayUseLogo = 1;

        readonly Android.Support.V7.Widget.Toolbar toolbar;
        string title;

        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            this.toolbar = toolbar;
        }

        public string Title
        {
            get { return toolbar != null ? toolbar.Title : title; }
            set
            {
                title = value;
                if (toolbar != null)
                {
                    toolbar.Title = value;
                }
            }
        }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get { return Title == null ? null : new Java.Lang.String(Title); }
            set { Title = value?.ToString(); }
        }

        public string Subtitle { get; set; }
        public View CustomView { get; set; }
        public bool IsShowing { get; private set; } = true;
        int displayOptions = DisplayShowTitle | DisplayShowHome;

        public void SetTitle(int resId)
        {
            Title = Android.App.Application.Context.GetString(resId);
        }

        public void Show()
        {
            IsShowing = true;
            if (toolbar != null)
            {
                toolbar.Visibility = ViewStates.Visible;
            }
        }

        public void Hide()
        {
            IsShowing = false;
            if (toolbar != null)
            {
                toolbar.Visibility = ViewStates.Gone;
            }
        }

        void SetOption(int option, bool enabled)
        {
            displayOptions = enabled ? displayOptions | option : displayOptions & ~option;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            SetOption(DisplayHomeAsUp, showHomeAsUp);
            if (showHomeAsUp && toolbar != null && toolbar.NavigationIcon == null)
            {
                toolbar.SetNavigationIcon(new Android.Graphics.Drawables.ColorDrawable());
            }
        }

        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
            SetOption(DisplayShowTitle, showTitle);
        }

        public void SetDisplayShowHomeEnabled(bool showHome)
        {
            SetOption(DisplayShowHome, showHome);
        }

        public void SetDisplayShowCustomEnabled(bool showCustom)
        {
            SetOption(DisplayShowCustom, showCustom);
        }

        public void SetDisplayUseLogoEnabled(bool useLogo)
        {
            SetOption(DisplayUseLogo, useLogo);
        }

        public void SetHomeButtonEnabled(bool enabled)
        {
        }

        public void SetShowHideAnimationEnabled(bool enabled)
        {
        }

        public void SetHomeAsUpIndicator(int resId)
        {
            toolbar?.SetNavigationIcon(resId);
        }

        public void SetHomeAsUpIndicator(Android.Graphics.Drawables.Drawable indicator)
        {
            toolbar?.SetNavigationIcon(indicator);
        }
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context) : base(context)
            {
            }

            public Builder(Context context, int themeResId) : base(context, themeResId)
            {
            }
        }
    }
}
