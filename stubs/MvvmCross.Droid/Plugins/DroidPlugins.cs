// Stand-in for MvvmCross (working replacement): the Android halves of the plugins the apps bootstrap that register services (Color, Email, Network).
using System;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Color;
using MvvmCross.Plugins.Email;
using MvvmCross.Plugins.Network.Reachability;

namespace MvvmCross.Plugins.Color.Droid
{
    public static class MvxColorExtensions
    {
        public static Android.Graphics.Color ToAndroidColor(this MvxColor color)
        {
            return color == null ? new Android.Graphics.Color(0) : new Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }
    }

    public class MvxAndroidColor : IMvxNativeColor
    {
        public object ToNative(MvxColor mvxColor)
        {
            return mvxColor.ToAndroidColor();
        }
    }

    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.RegisterSingleton<IMvxNativeColor>(new MvxAndroidColor());
        }
    }
}

namespace MvvmCross.Plugins.Email.Droid
{
    /// <summary>
    /// Hands the e-mail to the device's mail app (ACTION_SEND); used only when the app registers no compose task of its own.
    /// </summary>
    public class MvxComposeEmailTask : MvvmCross.Platform.Droid.Platform.MvxAndroidTask, IMvxComposeEmailTask
    {
        public void ComposeEmail(string to, string cc = null, string subject = null, string body = null, bool isHtml = false)
        {
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
            intent.SetType(isHtml ? "text/html" : "message/rfc822");
            if (to != null)
                intent.PutExtra(Android.Content.Intent.ExtraEmail, new[] { to });
            if (cc != null)
                intent.PutExtra(Android.Content.Intent.ExtraCc, new[] { cc });
            if (subject != null)
                intent.PutExtra(Android.Content.Intent.ExtraSubject, subject);
            if (body != null)
                intent.PutExtra(Android.Content.Intent.ExtraText, body);
            StartActivity(intent);
        }
    }

    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            if (!Mvx.CanResolve<IMvxComposeEmailTask>())
                Mvx.RegisterSingleton<IMvxComposeEmailTask>(new MvxComposeEmailTask());
        }
    }
}

namespace MvvmCross.Plugins.Network.Droid
{
    /// <summary>
    /// A host is reachable while the device has a connected network.
    /// </summary>
    public class MvxReachability : IMvxReachability
    {
        public bool IsHostReachable(string host)
        {
            var manager = (Android.Net.ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);
            return manager?.ActiveNetworkInfo?.IsConnected == true;
        }
    }

    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            if (!Mvx.CanResolve<IMvxReachability>())
                Mvx.RegisterSingleton<IMvxReachability>(new MvxReachability());
        }
    }
}
