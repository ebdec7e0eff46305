// Stand-in for Plugin.CurrentActivity, Plugin.Permissions' Android side and ModernHttpClient (plain host stand-in): the current activity is kept as set; no permission request waits for a result; the native handler is the plain HttpClientHandler.
using System.Net.Http;
using Android.App;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }

        void Init(Application application);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        class CurrentActivityImplementation : ICurrentActivity
        {
            public Activity Activity { get; set; }

            public Application Application { get; private set; }

            public void Init(Application application)
            {
                Application = application;
            }
        }
    }
}

namespace Plugin.Permissions
{
    /// <summary>
    /// Requests are answered at once (CrossPermissions), so a result from the activity finds nothing pending.
    /// </summary>
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
