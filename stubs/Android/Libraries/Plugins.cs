// Stand-in for Plugin.CurrentActivity, Plugin.Permissions' Android side and ModernHttpClient (plain host stand-in): the current activity is kept as set; no permission request waits for a result; the native handler is the plain HttpClientHandler, and sends what goes to the internet (any host but this machine) to the host's `--internet` address, where the outside services are played (no internet without it).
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
        /// <summary>Host setting: the address that plays the internet's services the apps call at fixed addresses (null: none reachable).</summary>
        public static System.Uri Internet { get; set; }

        protected override System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            var address = request.RequestUri;
            if (Internet != null && address != null && address.IsAbsoluteUri && !address.IsLoopback)
            {
                request.RequestUri = new System.UriBuilder(address) { Scheme = Internet.Scheme, Host = Internet.Host, Port = Internet.Port }.Uri;
            }
            return base.SendAsync(request, cancellationToken);
        }
    }
}
