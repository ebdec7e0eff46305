// Stand-in for the Android Support v7 AppCompat library (plain host stand-in): AppCompatActivity with its support action bar (kept on the toolbar when one is set), the drawer toggle and the AppCompat alert dialog.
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
        ActionBar supportActionBar;
        bool windowActionBarChecked;

        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The window's own action bar until SetSupportActionBar, none when the activity's theme is a NoActionBar one.</summary>
        public ActionBar SupportActionBar
        {
            get
            {
                if (!windowActionBarChecked)
                {
                    windowActionBarChecked = true;
                    var theme = ((Android.App.ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(Android.App.ActivityAttribute)))?.Theme;
                    // AppCompat decides this from the theme's windowActionBar attribute. This stub
                    // only checks whether the theme name on the Activity attribute contains
                    // NoActionBar, so an activity without that attribute always gets a bar.
                    supportActionBar = theme != null && theme.Contains("NoActionBar") ? null : new ActionBar(null);
                }
                return supportActionBar;
            }
        }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            // AppCompat throws when the window decor already supplies an action bar. This stub
            // never checks and just replaces the bar.
            windowActionBarChecked = true;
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
            toolbar.SetNavigationOnClickListener(new HomeListener(this));
            InvalidateOptionsMenu();
        }

        /// <summary>The toolbar's navigation button as the action bar's home item.</summary>
        sealed class HomeListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly AppCompatActivity activity;

            public HomeListener(AppCompatActivity activity)
            {
                this.activity = activity;
            }

            public void OnClick(View v)
            {
                var home = new Android.Views.MenuItem(activity, 0, Android.Resource.Id.Home, 0, new Java.Lang.String(string.Empty), null);
                activity.OnMenuItemSelected(0, home);
            }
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
                // AppCompat shows the theme's up arrow here. This stub puts an empty ColorDrawable
                // on the toolbar so that the navigation button exists.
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

    /// <summary>Opens and closes the drawer from the toolbar's navigation button while the indicator is on.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        readonly Android.Support.V4.Widget.DrawerLayout drawerLayout;
        readonly Android.Support.V7.Widget.Toolbar toolbar;

        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : this(activity, drawerLayout, null, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            this.drawerLayout = drawerLayout;
            this.toolbar = toolbar;
            toolbar?.SetNavigationOnClickListener(new NavigationListener(this));
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public void SyncState()
        {
            if (toolbar != null && DrawerIndicatorEnabled && toolbar.NavigationIcon == null)
            {
                // The support library draws its animated drawer arrow. This stub only sets an
                // empty ColorDrawable, and its drawer callbacks below are empty, so nothing
                // follows the drawer's slide.
                toolbar.SetNavigationIcon(new Android.Graphics.Drawables.ColorDrawable());
            }
        }

        public void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            SyncState();
        }

        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item?.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled)
            {
                return false;
            }
            Toggle();
            return true;
        }

        void Toggle()
        {
            // This always uses the left edge. The support library uses the start edge, which is
            // the right one in right-to-left layouts.
            if (drawerLayout.IsDrawerOpen((int)GravityFlags.Left))
            {
                drawerLayout.CloseDrawer((int)GravityFlags.Left);
            }
            else
            {
                drawerLayout.OpenDrawer((int)GravityFlags.Left);
            }
        }

        public virtual void OnDrawerOpened(View drawerView)
        {
        }

        public virtual void OnDrawerClosed(View drawerView)
        {
        }

        public virtual void OnDrawerSlide(View drawerView, float slideOffset)
        {
        }

        public virtual void OnDrawerStateChanged(int newState)
        {
        }

        sealed class NavigationListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly ActionBarDrawerToggle toggle;

            public NavigationListener(ActionBarDrawerToggle toggle)
            {
                this.toggle = toggle;
            }

            public void OnClick(View v)
            {
                if (toggle.DrawerIndicatorEnabled)
                {
                    toggle.Toggle();
                }
            }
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
