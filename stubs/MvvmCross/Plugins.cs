// Stand-in for MvvmCross (working replacement): plugin loading and the portable plugin interfaces and types.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Plugins;
using MvvmCross.Platform.UI;

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    /// <summary>
    /// A platform half of a plugin; its Load registers the platform implementations.
    /// </summary>
    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction
        where TPluginLoader : IMvxPluginLoader, new()
    {
        public virtual void Run()
        {
            new TPluginLoader().EnsureLoaded();
        }
    }

    /// <summary>
    /// Loads the platform half of a portable plugin: the class Plugin in the namespace PLUGIN.Droid of any loaded assembly.
    /// </summary>
    public abstract class MvxPlatformPluginLoader : IMvxPluginLoader
    {
        private bool _loaded;

        public void EnsureLoaded()
        {
            if (_loaded)
                return;
            _loaded = true;
            var name = GetType().Namespace + ".Droid.Plugin";
            var pluginType = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(name, false))
                .FirstOrDefault(t => t != null && typeof(IMvxPlugin).IsAssignableFrom(t));
            if (pluginType == null)
            {
                Mvx.Trace("No platform plugin {0} loaded", name);
                return;
            }
            ((IMvxPlugin)Activator.CreateInstance(pluginType)).Load();
        }
    }
}

namespace MvvmCross.Plugins.WebBrowser
{
    public interface IMvxWebBrowserTask
    {
        void ShowWebPage(string url);
    }
}

namespace MvvmCross.Plugins.PhoneCall
{
    public interface IMvxPhoneCallTask
    {
        void MakePhoneCall(string name, string number);
    }
}

namespace MvvmCross.Plugins.Email
{
    public interface IMvxComposeEmailTask
    {
        void ComposeEmail(string to, string cc = null, string subject = null, string body = null, bool isHtml = false);
    }

    public class PluginLoader : MvxPlatformPluginLoader
    {
    }
}

namespace MvvmCross.Plugins.Share
{
    public class PluginLoader : MvxPlatformPluginLoader
    {
    }
}

namespace MvvmCross.Plugins.File
{
    public class PluginLoader : MvxPlatformPluginLoader
    {
    }
}

namespace MvvmCross.Plugins.DownloadCache
{
    public class PluginLoader : MvxPlatformPluginLoader
    {
    }
}

namespace MvvmCross.Plugins.PictureChooser
{
    public interface IMvxPictureChooserTask
    {
        void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);
        void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream, string> pictureAvailable, Action assumeCancelled);
        void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);
    }
}

namespace MvvmCross.Plugins.Location
{
    public class MvxCoordinates
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class MvxGeoLocation
    {
        public MvxCoordinates Coordinates { get; set; }
    }

    public enum MvxLocationAccuracy
    {
        Fine,
        Coarse
    }

    public class MvxLocationOptions
    {
        public MvxLocationAccuracy Accuracy { get; set; }
        public TimeSpan TimeBetweenUpdates { get; set; }
        public int MovementThresholdInM { get; set; }
    }

    public enum MvxLocationErrorCode
    {
        Network,
        PositionUnavailable,
        Timeout
    }

    public class MvxLocationError
    {
        public MvxLocationError(MvxLocationErrorCode code)
        {
            Code = code;
        }

        public MvxLocationErrorCode Code { get; private set; }
    }

    public interface IMvxLocationWatcher
    {
        void Start(MvxLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error);
        void Stop();
        bool Started { get; }
        MvxGeoLocation CurrentLocation { get; }
        MvxGeoLocation LastSeenLocation { get; }
    }
}

namespace MvvmCross.Plugins.Network.Reachability
{
    public interface IMvxReachability
    {
        bool IsHostReachable(string host);
    }
}

namespace MvvmCross.Plugins.Network
{
    public class PluginLoader : MvxPlatformPluginLoader
    {
    }
}

namespace MvvmCross.Plugins.Color
{
    /// <summary>
    /// Turns an MvxColor into the platform's colour through the registered IMvxNativeColor (the colour itself when none).
    /// </summary>
    public interface IMvxNativeColor
    {
        object ToNative(MvxColor mvxColor);
    }

    public abstract class MvxColorValueConverter : MvxValueConverter
    {
        protected abstract MvxColor Convert(object value, object parameter, CultureInfo culture);

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxColorToNative(Convert(value, parameter, culture));
        }

        internal static object MvxColorToNative(MvxColor color)
        {
            IMvxNativeColor native;
            // MvvmCross resolves IMvxNativeColor with Mvx.Resolve and fails when none is
            // registered; this stub instead returns the MvxColor unchanged.
            if (color == null || !Mvx.TryResolve(out native))
                return color;
            return native.ToNative(color);
        }
    }

    public abstract class MvxColorValueConverter<T> : MvxValueConverter
    {
        protected abstract MvxColor Convert(T value, object parameter, CultureInfo culture);

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a T, null included, reaches Convert as default(T) here, where
            // MvvmCross casts the value to T, which throws when the cast fails.
            return MvxColorValueConverter.MvxColorToNative(Convert(value is T ? (T)value : default(T), parameter, culture));
        }
    }

    public class PluginLoader : MvxPlatformPluginLoader
    {
    }
}
