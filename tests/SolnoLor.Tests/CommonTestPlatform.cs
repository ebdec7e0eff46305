/*
 * Builds the MvvmCross environment that the view models under test resolve from, and plays several
 * platform services itself. The constructor empties the two process-wide settings stores and
 * creates an MvxSimpleIoCContainer. It then registers this instance as view dispatcher, device
 * service, target platform, metrics and reachability, alongside the app's own services and content
 * providers. ShowViewModel appends each navigation request to Requests, which tests read directly
 * or through LastRequested. Each test creates it first, before touching any view model or setting,
 * because every construction resets shared state.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Network.Reachability;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using SolnoLor.Common.Component;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Implementation;
using SolnoLor.Common.Provider;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Banner;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Map;
using SolnoLor.ContentProviders.Services;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Tests
{
    /// <summary>
    /// A fresh MvvmCross container holding what the SolnoLor.Common view models resolve, with empty settings,
    /// a view dispatcher that records navigation requests, no network and an iPhone as the device.
    /// </summary>
    internal sealed class CommonTestPlatform : IMvxViewDispatcher, IMvxReachability, IMetrica, ITargetPlatform, IDeviceService
    {
        // Settings keeps the first stores it resolves for the whole process, so every container gets
        // the same ones, emptied.
        private static readonly ISettings AppSettings = new SettingsImplementation();
        /// <summary>
        /// An in-memory ISharedPrefs shared by every instance and emptied in the constructor, like
        /// AppSettings.
        /// </summary>
        private static readonly MemorySharedPrefs SharedPrefs = new MemorySharedPrefs();

        /// <summary>
        /// Every request that ShowViewModel received, oldest first; tests read parameters from the
        /// first request and the type from the last.
        /// </summary>
        public readonly List<MvxViewModelRequest> Requests = new List<MvxViewModelRequest>();

        public CommonTestPlatform()
        {
            // Both stores are emptied before registration, so values one test seeded do not reach
            // the next test.
            AppSettings.Clear();
            SharedPrefs.Values.Clear();
            new MvxSimpleIoCContainer();
            // This one object answers for navigation, device queries, target platform, metrics and
            // reachability, so every such call made by code under test comes back here.
            Mvx.RegisterSingleton<IMvxViewDispatcher>(this);
            Mvx.RegisterSingleton<ISettings>(AppSettings);
            Mvx.RegisterSingleton<ISharedPrefs>(SharedPrefs);
            Mvx.RegisterSingleton<IDeviceService>(this);
            Mvx.RegisterSingleton<ITargetPlatform>(this);
            Mvx.RegisterSingleton<IMetrica>(this);
            Mvx.RegisterSingleton<IMvxReachability>(this);
            Mvx.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            Mvx.RegisterSingleton<ICommonObjectsService>(new CommonObjectsService());
            // RegisterType entries build a new instance on each resolution, while the
            // RegisterSingleton entries are shared by everything resolved from the container.
            Mvx.RegisterType<IValidator, Validator>();
            Mvx.RegisterType<IBannersContentProvider, BannersContentProvider>();
            Mvx.RegisterType<IFeedContentProvider, FeedContentProvider>();
            // A factory registration, so each resolution builds a new MapComponent with a null
            // first argument and fresh map and profile providers.
            Mvx.RegisterType<IMapComponent>(() => new MapComponent(null, new MapContentProvider(), new ProfileContentProvider()));
            // These three are registered under their own concrete types, not under an interface.
            Mvx.RegisterSingleton(new StringResourcesProvider());
            Mvx.RegisterSingleton(new BadgeContainer());
            Mvx.RegisterSingleton(new BannersContainer());
        }

        /// <summary>
        /// Null before any navigation; otherwise the view model type of the most recent request.
        /// </summary>
        public Type LastRequested => Requests.Count == 0 ? null : Requests[Requests.Count - 1].ViewModelType;

        /// <summary>
        /// Records the request instead of showing a view and reports success, so the caller carries
        /// on as if the screen had opened.
        /// </summary>
        public bool ShowViewModel(MvxViewModelRequest request)
        {
            Requests.Add(request);
            return true;
        }

        /// <summary>
        /// Presentation hints are accepted and otherwise ignored.
        /// </summary>
        public bool ChangePresentation(MvxPresentationHint hint) => true;

        /// <summary>
        /// Runs the action at once on the calling thread, so work a view model posts to the main
        /// thread is finished before the call returns. Exceptions from the action reach the caller
        /// whatever maskExceptions says.
        /// </summary>
        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            action();
            return true;
        }

        /// <summary>
        /// Every host is reported as unreachable.
        /// </summary>
        public bool IsHostReachable(string host) => false;

        /// <summary>
        /// The metrics calls below accept their arguments and do nothing.
        /// </summary>
        public void Start(string apiKey)
        {
        }

        public void ReportEvent(string eventName)
        {
        }

        public void ReportEvent(string eventName, string jsonInfoString)
        {
        }

        public void ReportError(string message, Exception ex)
        {
        }

        /// <summary>
        /// Fixed answers for code that asks which platform and device it runs on.
        /// </summary>
        public Platform Platform => Platform.iOS;
        public string DeviceUid => "device-uid";
        public string DeviceName => "Test";
        public string DeviceType => "iPhone";
        public string DeviceModel => "Test";
        public string OsVersion => "1.0";
        public string OsName => "iOS";

        public string AdvertisingId => "ad";
        public string AdId => "ad";
        /// <summary>
        /// App start copies this value into Settings.PincodeAddition, which CommonAppStartTests
        /// checks as "vendor-1".
        /// </summary>
        public string VendorId => "vendor-1";

        public void CopyToClipboard(string value)
        {
        }

        /// <summary>
        /// A dictionary-backed ISharedPrefs: each getter returns the default when the name is
        /// absent and casts the stored object otherwise. Reading a name through a different type
        /// overload than the one it was written with therefore throws InvalidCastException, for
        /// example an int read back as a bool.
        /// </summary>
        private sealed class MemorySharedPrefs : ISharedPrefs
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public bool GetSharedVaue(string name, bool def) => Values.TryGetValue(name, out var v) ? (bool)v : def;
            public int GetSharedVaue(string name, int def) => Values.TryGetValue(name, out var v) ? (int)v : def;
            public string GetSharedVaue(string name, string def) => Values.TryGetValue(name, out var v) ? (string)v : def;
            public void SetSharedVaue(string name, bool val) => Values[name] = val;
            public void SetSharedVaue(string name, int val) => Values[name] = val;
            public void SetSharedVaue(string name, string val) => Values[name] = val;
            /// <summary>
            /// Checks only the name; the type argument and val play no part.
            /// </summary>
            public bool ContainsKey<TType>(string name, TType val = default(TType)) => Values.ContainsKey(name);
        }
    }
}
