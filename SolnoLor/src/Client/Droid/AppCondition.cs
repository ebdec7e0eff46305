/*
 * Keeps app-wide Android state in a lazily created AppCondition singleton. On first access it
 * subscribes to Foreground's lifecycle events, fills empty folder paths in AppSettings, reads
 * connectivity once and starts a root check. From then on the lifecycle handlers keep
 * CurrentActivity, IsForeground and EnterForeground current. They also compare granted permission
 * counts between stop and resume of UnauthorizedHostActivity. Folders are trimmed on request by
 * deleting entries until they fall under a size cap, and snackbars go to the current activity. The
 * file also holds an app-details settings listener, the AppSettings path holder and a Glide
 * memory-trim callback.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Java.IO;
using Java.Lang;
using Com.Bumptech.Glide;
using Android.Support.Design.Widget;
using Android.Widget;
using Plugin.Permissions;
using Android.Locations;
using SolnoLor.Client.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using Plugin.Permissions.Abstractions;
using Plugin.Settings.Abstractions;
using SolnoLor.Common.ViewModels;
using Android.Graphics;
using Android.Text;
using Com.Yandex.Metrica;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid
{
	public sealed class AppCondition : Java.Lang.Object
    {
        public static string TAG = "AppCondition";

        /// <summary>
        /// Backing field for Instance; stays null until the first read of Instance builds the
        /// object.
        /// </summary>
        static AppCondition instance = null;
        
        /// <summary>
        /// Set at the end of Initialize: true if the Superuser.apk file exists, otherwise the
        /// result of the su-binary check. Because that check is awaited inside an async void
        /// method, a read made right after construction can still see false.
        /// </summary>
        public bool IsRoot;

        public bool AlertAlredyShown = false;

        public static bool HadLogged;

        /// <summary>
        /// Filled once in Initialize from ConnectivityManager.ActiveNetworkInfo. Nothing in this
        /// class refreshes it afterwards.
        /// </summary>
        public static bool IsConnected;

        public static bool IsErrorShow;

        public EventHandler<NetworkInfo.DetailedState> ConnectionStateChanged;

        // PUSH
        public string PushParameterToNavigate { get; set; }

        private Android.Content.Context _context;
        private AppSettings _settings;
        /// <summary>
        /// Written with DateTime.Now by the resume handler each time any activity resumes.
        /// </summary>
        private DateTime? _lastActivityResumeTime;
        private Android.App.Activity _currentActivity;
        /// <summary>
        /// Holds the activity from the latest pause. SetForeground clears it when an activity of
        /// the same type returns, and that match is what raises EnterForeground.
        /// </summary>
        private Android.App.Activity _lastPausedActivity;

        /// <summary>
        /// Private so the instance can only come from Instance. Initialize is async void, so the
        /// constructor returns before the root check completes.
        /// </summary>
        private AppCondition()
        {
            Initialize();
        }

        /// <summary>
        /// The first read creates the object, and with it runs Initialize and the Foreground
        /// subscription. Later reads return the same object.
        /// </summary>
        public static AppCondition Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AppCondition();
                }

                return instance;
            }
        }

        /// <summary>
        /// Reads VersionName of this package from the PackageManager. Any exception is logged and
        /// turned into the fixed text "---", so callers never see a throw.
        /// </summary>
        public static string Version
        {
            get
            {
                try
                {
                    var context = Application.Context;
                    return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
                }
                catch (System.Exception e)
                {
                    Log.Debug(TAG, e.StackTrace);
                    return "---";
                }
            }
        }

        public DateTime? LastActivityResumeTime
        {
            get
            {
                return _lastActivityResumeTime;
            }
            set
            {
                _lastActivityResumeTime = value;
            }
        }

        public Android.Locations.Location LastLocation
        {
            get;
            set;
        }
        /// <summary>
        /// Asks LocationManager about one provider by name. The default "any" means true when
        /// either the network provider or the GPS provider is enabled.
        /// </summary>
        public bool GetIsProviderEnabled(string provider = "any")
        {
            var locationManager = (LocationManager)_context.GetSystemService(Context.LocationService);
            if (provider == "any")
            {
                var network = locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
                var gps = locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                return network || gps;
            }
            else
            {
                return locationManager.IsProviderEnabled(provider);
            }
        }

        /// <summary>
        /// Reads the shared Settings flag directly on each access, with nothing cached here.
        /// </summary>
        public static bool IsLogined
        {
            get
            {
                return SolnoLor.Common.Helpers.Settings.IsUserAuthorizedOnDevice;
            }
        }

        public CoordinatorLayout CurrentSnackBarLayout { get; set; }

        /// <summary>
        ///Clipboard stuff to copy and paste text
        /// </summary>
        public Android.Content.ClipboardManager Clipboard
        {
#pragma warning disable CS0618 // Тип или член устарел
            // Returns null when _context is null or the service is not the content
            // ClipboardManager type.
            get { return _context?.GetSystemService(Context.ClipboardService) as Android.Content.ClipboardManager; }
#pragma warning restore CS0618 // Тип или член устарел
            }

            /// <summary>
            /// Copy given text into the clipboard
            /// </summary>
        public void SetClipboardText(string txt)
        {
            // Does nothing when Clipboard is null, so a missing service is silently ignored.
            if (Clipboard != null)
#pragma warning disable CS0618 // Тип или член устарел
                Clipboard.Text = txt;
#pragma warning restore CS0618 // Тип или член устарел
            }

        /// <summary>
        /// Raised by the CurrentActivity setter with the new value, which may be null, and only
        /// when the value actually changes.
        /// </summary>
        public event EventHandler<Activity> ActivityChanged;
        /// <summary>
        /// Raised by SetForeground when an activity of the same type as the last paused one comes
        /// back to the foreground.
        /// </summary>
        public event EventHandler<Activity> EnterForeground;

        /// <summary>
        /// Set true by SetForeground after create, start or resume, and false by the pause handler.
        /// </summary>
        public bool IsForeground { get; set; }

        /// <summary>
        /// Runs once from the constructor. The order matters: _context must be set before the
        /// service lookups, and _settings must exist before the folder defaults are filled.
        /// </summary>
        private async void Initialize()
        {
            _context = Android.App.Application.Context;
            var app = _context.ApplicationContext as Android.App.Application;
            if (app != null)
            {
                // Foreground.Init registers lifecycle callbacks only on its first call, so
                // Foreground.Instance is non-null when the handlers are attached.
                Foreground.Init(app);
                Foreground.Instance.OnResumeHandler += Foreground_Instance_OnResumeHandler;
                Foreground.Instance.OnCreateHandler += Foreground_Instance_OnCreateHandler;
                Foreground.Instance.OnStartHandler += Foreground_Instance_OnStartHandler;
                Foreground.Instance.OnPauseHandler += Foreground_Instance_OnPauseHandler;
                Foreground.Instance.OnStopHandler += Foreground_Instance_OnStopHandler;
            }
            // Registers the trim-memory callback below, which clears Glide's memory cache under
            // moderate memory pressure.
            app.RegisterComponentCallbacks(new MemoriesCallback());
            _settings = new AppSettings();

            var connectionManager = (ConnectivityManager)_context.GetSystemService(Context.ConnectivityService);
            var activeConnection = connectionManager.ActiveNetworkInfo;
            IsConnected = activeConnection != null && activeConnection.IsConnected;
            // API level 19 is where the public Documents directory constant is available. Each
            // folder default below branches on it.
            int apiLevel = (int)Build.VERSION.SdkInt;
            // Paths are filled only when empty, so a value already present in AppSettings is kept.
            // Lower levels build the Documents path by hand under external storage; level 19 and
            // above use GetExternalStoragePublicDirectory.
            if (string.IsNullOrEmpty(_settings.GepsMailAttachementsFolder))
            {
                if (apiLevel < 19)
                {
                    _settings.GepsMailAttachementsFolder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/Documents/Gosuslugi/Geps/";
                }
                else
                {
                    _settings.GepsMailAttachementsFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath + "/Gosuslugi/Geps/";
                }
            }

            if (string.IsNullOrEmpty(_settings.SupportAttachementsFolder))
            {
                if (apiLevel < 19)
                {
                    _settings.SupportAttachementsFolder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/Documents/Госуслуги/Поддержка/";
                }
                else
                {
                    _settings.SupportAttachementsFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath + "/Госуслуги/Поддержка/";
                }
            }

            if (string.IsNullOrEmpty(_settings.OrdersAttachementsFolder))
            {
                if (apiLevel < 19)
                {
                    _settings.OrdersAttachementsFolder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/Documents/Госуслуги/Заявления/";
                }
                else
                {
                    _settings.OrdersAttachementsFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath + "/Госуслуги/Заявления/";
                }
            }

            if (string.IsNullOrEmpty(_settings.CachedStaticMapsFolder))
            {
                if (apiLevel < 19)
                {
                    _settings.CachedStaticMapsFolder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/Documents/Госуслуги/CachedMaps/";
                }
                else
                {
                    _settings.CachedStaticMapsFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath + "/Госуслуги/CachedMaps/";
                }
            }

            if (string.IsNullOrEmpty(_settings.CameraFolder))
            {
                if (apiLevel < 19)
                {
                    _settings.CameraFolder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/Documents/Госуслуги/Photos/";
                }
                else
                {
                    _settings.CameraFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath + "/Госуслуги/Photos/";
                }
            }

            // The web cache path is set only when external storage reports "mounted", no path is
            // stored yet and the storage directory exists. Otherwise WebCacheFolder stays empty.
            if (
                Android.OS.Environment.ExternalStorageState == "mounted" &&
                string.IsNullOrEmpty(_settings.WebCacheFolder) &&
                Android.OS.Environment.ExternalStorageDirectory != null)
            {
                if (apiLevel < 19)
                {
                    _settings.WebCacheFolder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + Java.IO.File.Separator + "Documents" + Java.IO.File.Separator + "Госуслуги" + Java.IO.File.Separator + "cache" + Java.IO.File.Separator;
                }
                else
                {
                    _settings.WebCacheFolder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath + Java.IO.File.Separator + "Госуслуги" + Java.IO.File.Separator + "cache" + Java.IO.File.Separator;
                }
                // Only the web cache directory is created here. The other folders are stored as
                // paths and not created.
                new Java.IO.File(_settings.WebCacheFolder).Mkdirs();
            }

            AlertAlredyShown = false;

            var root = new Java.IO.File("/system/app/Superuser.apk");
            if (root.Exists())
            {
                IsRoot = true;
            }
            else
            {
                // The su-binary check runs only when the Superuser.apk file is absent.
                IsRoot = await CheckRootBinary();
            }

        }

        /// <summary>
        /// Reads a boolean resource, so the value follows the resource qualifiers of the current
        /// configuration.
        /// </summary>
        public bool IsTablet => _context.Resources.GetBoolean(Resource.Boolean.isTablet);

        public bool IsLandscape => _context.Resources.GetBoolean(Resource.Boolean.isLandscape);
                
        private async Task<bool> CheckRootBinary()
        {
            return await RootChecker.HasBinary("su");
        }
        /// <summary>
        /// The attribute marks this variant as one that requests superuser rights, unlike
        /// CheckRootBinary, which is what Initialize calls.
        /// </summary>
        [Obsolete("запрашивает права суперюзера. CheckRootBinary не запрашивает.")]
        private async Task<bool> CheckRoot()
        {
            return await RootChecker.CanRunRootCommands();
        }

        // current setting values are stored in instance of AppSettings
        public AppSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// 48 * 1024 * 1024 = 50,331,648 bytes, the cap used for the attachment folder and for
        /// CleanFolder.
        /// </summary>
        static int maxFolderSize = 48 * 1024 * 1024;
        
        /// <summary>
        /// Returns the recursive size of the mail attachments folder, or 0 when the path is missing
        /// or is not a directory.
        /// </summary>
        long GetAttachementsFolderSize()
        {
            var folder = new Java.IO.File(Settings.GepsMailAttachementsFolder);
            if (folder.Exists() && folder.IsDirectory)
                return Utils.FolderWeightRecursive(folder);
            else
                return 0;
        }
        long GetFolderSize(string path)
        {
            var folder = new Java.IO.File(path);
            if (folder.Exists() && folder.IsDirectory)
                return Utils.FolderWeightRecursive(folder);
            else
                return 0;
        }

        /// <summary>
        /// Deletes entries while the folder exceeds maxFolderSize, measuring the size again after
        /// each deletion. For example, at 60 MiB with a 15 MiB newest entry, one deletion brings it
        /// to 45 MiB and the loop stops.
        /// </summary>
        public void CleanAttachmentFolder()
        {
            var folder = new Java.IO.File(Settings.GepsMailAttachementsFolder);
            if (folder.Exists() && folder.IsDirectory)
            {
                long attFolderSize = GetAttachementsFolderSize();
                if (attFolderSize > maxFolderSize)
                {
                    // Sorted by LastModified descending, so deletion starts with the most recently
                    // modified entry.
                    var files = new Java.IO.File(Settings.GepsMailAttachementsFolder).ListFiles().OrderByDescending(x => x.LastModified()).ToArray();
                    int counter = 0;
                    while (attFolderSize > maxFolderSize)
                    {
                        Utils.DeleteRecursive(files[counter]);
                        attFolderSize = GetAttachementsFolderSize();
                        counter++;
                    }
                }
            }
        }

        /// <summary>
        /// Same trimming as CleanAttachmentFolder, but for any path and against the same 48 MiB
        /// cap. Nothing happens when the path is missing or is not a directory.
        /// </summary>
        public void CleanFolder(string path)
        {
            var folder = new Java.IO.File(path);
            if (folder.Exists() && folder.IsDirectory)
            {
                long attFolderSize = GetFolderSize(path);
                if (attFolderSize > maxFolderSize)
                {
                    var files = new Java.IO.File(path).ListFiles().OrderByDescending(x => x.LastModified()).ToArray();
                    int counter = 0;
                    while (attFolderSize > maxFolderSize)
                     
                     {
                        Utils.DeleteRecursive(files[counter]);
                        attFolderSize = GetFolderSize(path);
                        counter++;
                    }
                }
            }
        }
        long GetMapCacheFolderSize()
        {
            var folder = new Java.IO.File(Settings.CachedStaticMapsFolder);
            if (folder.Exists() && folder.IsDirectory)
                return Utils.FolderWeightRecursive(folder);
            else
                return 0;
        }
        /// <summary>
        /// Trims the static map cache folder the same way, but against a 10 MiB cap (10,485,760
        /// bytes), deleting the most recently modified entries first.
        /// </summary>
        public void CleanMapCacheFolder(bool everything = false)
        {
            var folder = new Java.IO.File(Settings.CachedStaticMapsFolder);
            if (folder.Exists() && folder.IsDirectory)
            {
                long attFolderSize = GetMapCacheFolderSize();
                if (attFolderSize > 10 * 1024 * 1024)
                {
					var files = new Java.IO.File(Settings.CachedStaticMapsFolder).ListFiles().OrderByDescending(x => x.LastModified()).ToArray();
                    int counter = 0;
                    while (attFolderSize > 10 * 1024 * 1024)
                    {
                        Utils.DeleteRecursive(files[counter]);
                        attFolderSize = GetMapCacheFolderSize();
                        counter++;
                    }
                }
            }
        }

        /// <summary>
        /// Последний, но еще живой рутовый экран
        /// </summary>
        public Activity CurrentRootActivity { get; set; }

        /// <summary>
        /// Текущий экран. При изменении, происходит событие ActivityChanged.
        /// </summary>
        public Android.App.Activity CurrentActivity
        {
            get
            {
                return _currentActivity;
            }
            set
            {
                // Only a real change goes further, so setting the same activity twice does not
                // raise ActivityChanged again.
                if (_currentActivity != value)
                {
                    _currentActivity = value;
                    // The first RootView seen while no root is recorded becomes
                    // CurrentRootActivity. A later RootView does not replace it until the root has
                    // been cleared.
                    if (CurrentRootActivity == null && _currentActivity is RootView)
                    {
                        CurrentRootActivity = _currentActivity;
                    }
                    // Setting null clears the root as well, so the next RootView is captured
                    // again.
                    if (_currentActivity == null)
                    {
                        CurrentRootActivity = null;
                    }
                    if (ActivityChanged != null)
                    {
                        ActivityChanged(this, value);
                    }
                }
            }
        }

        void Foreground_Instance_OnStartHandler(object sender, Activity e)
        {
            SetForeground(e);
        }

        void Foreground_Instance_OnCreateHandler(object sender, Activity e)
        {
            SetForeground(e);
        }

        /// <summary>
        /// Stamps the resume time and marks the activity as foreground. For
        /// UnauthorizedHostActivity it then counts the granted permissions again.
        /// </summary>
        async void Foreground_Instance_OnResumeHandler(object sender, Activity e)
        {
            _lastActivityResumeTime = DateTime.Now;
            SetForeground(e);
            if ( e is UnauthorizedHostActivity)
            {
                int count = await GetCurrentPermCount();
                // A drop against the count saved at stop means a permission was revoked while the
                // screen was away. For example, saved 3 and now 2: the count is stored as 2 and
                // the login screen is shown. An equal or higher count changes nothing.
                if(count < Common.Helpers.Settings.LastPermissionCount)
                {
                    Common.Helpers.Settings.LastPermissionCount = count;
                    var _view = Mvx.Resolve<IMvxAndroidViewPresenter>();
                    _view.Show(new MvxViewModelRequest(typeof(LoginViewModel)));
                }
            }
        }

        /// <summary>
        /// Called for create, start and resume, so a single visit can run it up to three times.
        /// Only the first matching call fires EnterForeground, because it clears
        /// _lastPausedActivity.
        /// </summary>
        void SetForeground(Activity a)
        {            
            // DeeplinkActivity never becomes CurrentActivity, so the previous screen stays current
            // while IsForeground is still set.
            if (!(a is DeeplinkActivity))
            {
                CurrentActivity = a;
            }
            IsForeground = true;
            // The check compares the type of _currentActivity, not of the argument. Pausing a
            // MainView and then resuming a MainView fires the event. Pausing A and starting B does
            // not, and A stays recorded.
            if (_currentActivity != null && _lastPausedActivity != null &&
                _currentActivity.GetType() == _lastPausedActivity.GetType())
            {
                _lastPausedActivity = null;
                Log.Debug(TAG, "foreground on " + a.LocalClassName);
                if (EnterForeground != null)
                {
                    EnterForeground(this, a);
                }
            }
        }

        /// <summary>
        /// Records the paused activity for SetForeground's return check and marks the app as not in
        /// the foreground.
        /// </summary>
        void Foreground_Instance_OnPauseHandler(object sender, Activity e)
        {
            _lastPausedActivity = e;
            IsForeground = false;
        }

        void Foreground_Instance_OnStopHandler(object sender, Activity e)
        {
            // Glide's memory cache is cleared on every activity stop, not only under memory
            // pressure.
            Glide.Get(_context).ClearMemory();
            if(e is UnauthorizedHostActivity)
            {
                // Saves the permission count when this screen stops, giving the resume handler its
                // baseline.
                SaveLastPermCount();
            }
        }

        /// <summary>
        /// async void: the caller does not wait, and the setting is written once the three
        /// permission checks finish.
        /// </summary>
        async void SaveLastPermCount()
        {
            Common.Helpers.Settings.LastPermissionCount = await GetCurrentPermCount();
        }

        /// <summary>
        /// Counts how many of Camera, Location and Storage are granted, checked one after another,
        /// so the result is 0 to 3.
        /// </summary>
        async Task<int> GetCurrentPermCount()
        {
            int count = 0;
            if (await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera) == PermissionStatus.Granted)
                count++;

            if (await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location) == PermissionStatus.Granted)
                count++;

            if (await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage) == PermissionStatus.Granted)
                count++;

            return count;
        }

        /// <summary>
        /// Показать snack в текущей активности
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        public void ShowSnack(string message)
        {
            // Uses white text, a long duration and no action.
            ShowSnack(message, Color.White, Snackbar.LengthLong, "", null);
        }

        /// <summary>
        /// Показать snack в текущей активности
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="textColor">Цвет текста</param>
        /// <param name="length">Время показа</param>
        /// <param name="actionText">Текст действия</param>
        /// <param name="action">Действие</param>
        /// <param name="actionColors">Цвет действия</param>
        public void ShowSnack(string message, Color textColor, int length, string actionText, View.IOnClickListener action, ColorStateList actionColors = null)
        {
            // Needs CurrentActivity to be non-null, since it is dereferenced directly. When the
            // view with that id is not found, no snackbar is shown.
            View view = CurrentActivity.FindViewById(LoadingIndicator.ANDROID_ID_CONTENT);
            if (view != null)
            {
                Snackbar snackbar = Snackbar.Make(view, message, length);
                var snackView = snackbar.View;
                // The action is attached only when both the text and the listener are given.
                // actionColors is applied only together with an action.
                if (!string.IsNullOrEmpty(actionText) && action != null)
                {
                    snackbar.SetAction(actionText, action);
                    if (actionColors != null)
                    {
                        snackbar.SetActionTextColor(actionColors);
                    }
                }
                // The message TextView is taken from the snackbar's own layout by its resource id
                // so that the text color can be set.
                var tv = snackView.FindViewById<TextView>(Resource.Id.snackbar_text);
                tv.SetTextColor(textColor);
                // LayoutDirection exists from API 17, so on older levels the message keeps its
                // default direction.
                if ((int)Build.VERSION.SdkInt >= 17)
                {
                    tv.LayoutDirection = Android.Views.LayoutDirection.Rtl;
                }
                snackbar.Show();
            }
        }
    }

    /// <summary>
    /// Opens the system app-details settings screen for this package, and only when a current
    /// activity exists to start it from.
    /// </summary>
    public class OpenAppSettingsClickListener : Java.Lang.Object, View.IOnClickListener
    {
        public void OnClick(View v)
        {
            if (AppCondition.Instance.CurrentActivity != null)
            {
                Intent i = new Intent();
                i.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
                i.AddCategory(Intent.CategoryDefault);
                i.SetData(Android.Net.Uri.Parse("package:" + AppCondition.Instance.CurrentActivity.PackageName));
                // NoHistory and ExcludeFromRecents keep the settings screen out of the back stack
                // and the recents list. Request code 1 is passed with no result handling in this
                // file.
                i.AddFlags(ActivityFlags.NewTask);
                i.AddFlags(ActivityFlags.NoHistory);
                i.AddFlags(ActivityFlags.ExcludeFromRecents);
                AppCondition.Instance.CurrentActivity.StartActivityForResult(i, 1);
            }
        }
    }

    /// <summary>
    /// Plain holder of folder paths. Initialize fills every path except GibddAttachementsFolder
    /// when it is empty.
    /// </summary>
    public class AppSettings
    {
        ISettings _settingsProvider;

        public AppSettings()
        {
        }

        public string CameraFolder { set; get; }

        public string GepsMailAttachementsFolder { set; get; }

        public string SupportAttachementsFolder { set; get; }

        public string OrdersAttachementsFolder { set; get; }

        public string GibddAttachementsFolder { set; get; }

        public string CachedStaticMapsFolder { set; get; }

        public string WebCacheFolder { set; get; }
    }

    /// <summary>
    /// Only OnTrimMemory does anything; the configuration-change and low-memory callbacks are
    /// empty.
    /// </summary>
    public class MemoriesCallback : Java.Lang.Object, IComponentCallbacks2
    {
        public void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public void OnLowMemory()
        {
            
        }

        public void OnTrimMemory(TrimMemory level)
        {
            // Clears Glide's memory cache only for the Moderate and RunningModerate levels; every
            // other level is ignored.
            if (level == TrimMemory.RunningModerate || level == TrimMemory.Moderate)
            {
                Glide.Get(Application.Context).ClearMemory();
            }
        }
    }
}
