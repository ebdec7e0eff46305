// Stand-in for Mono.Android (plain host stand-in): Android.App.Activity (lifecycle driven by the host, content view, options menu, results).
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// The host drives the lifecycle through the Perform methods, and most base On hooks only
    /// notify the application's lifecycle callbacks: unlike Android, they neither save nor restore
    /// view state and do not pass the step on to attached fragments.
    /// </summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Activity : ContextThemeWrapper
    {
        Window window;
        Java.Lang.ICharSequence title;

        public Activity() : base(Application.Context, 0) { }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Intent Intent { get; set; } = new Intent();
        public Window Window { get { return window ?? (window = new Window(this)); } }
        public virtual LayoutInflater LayoutInflater { get { return LayoutInflater.From(this); } }
        public virtual MenuInflater MenuInflater { get { return new MenuInflater(this); } }
        public Application Application { get { return Application.Instance; } }
        public virtual ActionBar ActionBar { get; } = new ActionBar();
        FragmentManager fragmentManager;
        public FragmentManager FragmentManager { get { return fragmentManager ?? (fragmentManager = new FragmentManager(this)); } }
        public View CurrentFocus { get { return Window.CurrentFocus; } }
        public Activity Parent { get { return null; } }
        public string LocalClassName { get { return GetType().FullName; } }
        public ComponentName ComponentName { get { return new ComponentName(this, Java.Lang.Class.FromType(GetType())); } }
        public bool IsFinishing { get; private set; }
        public bool IsTaskRoot { get; set; } = true;
        public ISharedPreferences GetPreferences(FileCreationMode mode) { return GetSharedPreferences(LocalClassName, mode); }
        public bool IsDestroyed { get; private set; }
        public virtual ScreenOrientation RequestedOrientation { get; set; }
        public Result ResultCode { get; private set; }
        public Intent ResultData { get; private set; }

        /// <summary>The options menu built by the last InvalidateOptionsMenu (or the host's first call).</summary>
        public IMenu OptionsMenu { get; private set; }

        public string Title
        {
            get { return title?.ToString(); }
            set { title = value == null ? null : new Java.Lang.String(value); }
        }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get { return title; }
            set { title = value; }
        }

        public void SetTitle(int titleId) { Title = GetString(titleId); }

        public virtual void SetContentView(int layoutResID)
        {
            Window.SetContentView(layoutResID);
            OnContentChanged();
        }

        public virtual void SetContentView(View view)
        {
            Window.SetContentView(view);
            OnContentChanged();
        }

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            SetContentView(view);
        }

        public virtual void OnContentChanged() { }

        public virtual View FindViewById(int id) { return Window.FindViewById(id); }

        public T FindViewById<T>(int id) where T : View { return FindViewById(id) as T; }

        public void RunOnUiThread(Action action)
        {
            if (Application.UiQueue.IsUiThread)
                action();
            else
                Application.UiQueue.Post(action);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) { RunOnUiThread(action.Run); }

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            Application.RequestActivity(this, intent, requestCode, null);
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options)
        {
            Application.RequestActivity(this, intent, requestCode, options);
        }

        public void StartActivityForResult(Type activityType, int requestCode)
        {
            StartActivityForResult(new Intent(this, activityType), requestCode);
        }

        public override void StartActivity(Intent intent)
        {
            Application.RequestActivity(this, intent, -1, null);
        }

        public void SetResult(Result resultCode) { SetResult(resultCode, null); }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Application.ActivityFinisher?.Invoke(this);
        }

        bool menuRebuildPosted;

        /// <summary>As on a device, the menu is rebuilt on a later turn of the main thread (once for several calls), after the running lifecycle step.</summary>
        public virtual void InvalidateOptionsMenu()
        {
            if (menuRebuildPosted)
                return;
            menuRebuildPosted = true;
            Application.UiQueue.Post(() =>
            {
                menuRebuildPosted = false;
                if (!IsDestroyed)
                    RebuildOptionsMenu();
            });
        }

        void RebuildOptionsMenu()
        {
            var menu = new Menu(this);
            if (OnCreateOptionsMenu(menu))
            {
                OnPrepareOptionsMenu(menu);
                OptionsMenu = menu;
            }
            else
            {
                OptionsMenu = null;
            }
        }

        public bool RequestWindowFeature(WindowFeatures featureId) { return true; }

        /// <summary>
        /// Empty: no dialog appears and OnRequestPermissionsResult is never called from here,
        /// whereas Android calls it once the user answers; ShouldShowRequestPermissionRationale
        /// below likewise always says false.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode) { }

        public bool ShouldShowRequestPermissionRationale(string permission) { return false; }

        /// <summary>
        /// Android's Activity first pops the fragment back stack and finishes only if that was
        /// empty; here back always finishes, whatever FragmentManager holds.
        /// </summary>
        public virtual void OnBackPressed() { Finish(); }
        public virtual bool OnCreateOptionsMenu(IMenu menu) { return true; }
        public virtual bool OnPrepareOptionsMenu(IMenu menu) { return true; }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }
        /// <summary>
        /// Android also asks fragments with HasOptionsMenu to add their items here and to handle
        /// items in OnMenuItemSelected; this stub asks only the activity.
        /// </summary>
        public virtual bool OnCreatePanelMenu(int featureId, IMenu menu) { return OnCreateOptionsMenu(menu); }
        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) { return OnOptionsItemSelected(item); }
        /// <summary>
        /// Android offers the event to the window's views first and calls OnTouchEvent only when
        /// none consumes it; here no view sees it.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev) { return OnTouchEvent(ev); }
        public virtual bool OnTouchEvent(MotionEvent e) { return false; }
        public virtual void OnAttachedToWindow() { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory(TrimMemory level) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Application.Notify(c => c.OnActivityCreated(this, savedInstanceState));
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { Application.Notify(c => c.OnActivityStarted(this)); }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { Application.Notify(c => c.OnActivityResumed(this)); }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { Application.Notify(c => c.OnActivityPaused(this)); }
        protected virtual void OnStop() { Application.Notify(c => c.OnActivityStopped(this)); }
        protected virtual void OnDestroy() { Application.Notify(c => c.OnActivityDestroyed(this)); }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { Application.Notify(c => c.OnActivitySaveInstanceState(this, outState)); }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        // Host entry points: the host plays the system and drives the lifecycle through these.
        public void PerformCreate(Bundle savedInstanceState)
        {
            // Android runs OnStart and OnRestoreInstanceState before OnPostCreate; here
            // OnRestoreInstanceState and OnPostCreate both run inside PerformCreate, before the
            // host calls PerformStart.
            OnCreate(savedInstanceState);
            if (savedInstanceState != null)
                OnRestoreInstanceState(savedInstanceState);
            OnPostCreate(savedInstanceState);
        }

        public void PerformStart() { OnStart(); }
        public void PerformRestart() { OnRestart(); OnStart(); }

        public void PerformResume()
        {
            OnResume();
            OnPostResume();
            if (OptionsMenu == null)
                InvalidateOptionsMenu();
        }

        public void PerformPause() { OnPause(); }
        public void PerformStop() { OnStop(); }

        public void PerformDestroy()
        {
            IsDestroyed = true;
            OnDestroy();
        }

        public void PerformNewIntent(Intent intent) { Intent = intent; OnNewIntent(intent); }
        public void PerformSaveInstanceState(Bundle outState) { OnSaveInstanceState(outState); }
        /// <summary>As Android dispatches a result: to the fragment that asked for it, else to the activity.</summary>
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (fragmentRequests.TryGetValue(requestCode, out var fragment))
            {
                fragmentRequests.Remove(requestCode);
                fragment.OnActivityResult(requestCode, resultCode, data);
                return;
            }
            OnActivityResult(requestCode, resultCode, data);
        }

        readonly System.Collections.Generic.Dictionary<int, Fragment> fragmentRequests = new System.Collections.Generic.Dictionary<int, Fragment>();

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            if (requestCode >= 0)
                fragmentRequests[requestCode] = fragment;
            StartActivityForResult(intent, requestCode);
        }
    }
}
