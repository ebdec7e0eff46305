// Stand-in for Plugin.CurrentActivity and ModernHttpClient (plain host stand-in): the current activity is kept as set; the native handler is the plain HttpClientHandler.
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

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
