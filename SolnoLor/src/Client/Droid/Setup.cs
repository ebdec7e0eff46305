/*
 * Configures the MvvmCross Android app at startup: it loads shared typefaces, builds the Autofac
 * container behind MvvmCross dependency resolution, registers the custom view bindings and value
 * converters that layouts use, and creates the fragment presenter. The MvvmCross base class calls
 * these overrides during setup. CreateIocProvider supplies the container used by later Mvx.Resolve
 * calls, and CreateViewPresenter registers the presenter so other code can resolve it. The
 * constructor also subscribes to AppCondition's foreground event, whose handler reports a metrics
 * event and, when a user PIN is set and the app was inactive for more than 20 minutes, shows the
 * PIN screen again.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Webkit;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Autofac;
using HtmlSpannerBindingLibrary;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.Platform;
using MvvmCross.Localization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Plugins;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Droid.Views.ViewPresenters;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform.IoC;
using SolnoLor.Client.Droid.Plugins;
using SolnoLor.Client.Droid.CustomBindings;
using SolnoLor.Client.Droid.TargetPlatform;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.CustomBindings;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.CustomPlugins;
using MvvmCross.Core.Views;
using MvvmCross.Core;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Client.Droid.IoC;
using SolnoLor.Client.Droid.Factory;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Data.Interface;
using SolnoLor.Utilities.TargetPlatform;
using SolnoLor.Common.Helpers;
using RestSharp.Portable;
using HtmlSpannerBindingLib.Mvx;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using MvvmCross.Plugins.Location;
using SolnoLor.Common.Services;
using RecyclerViewAnimators;
using SolnoLor.Common.ViewModels.Banners;
using MvvmCross.Plugins.PhoneCall;
using SwipeDismissBindingLibrary;
using Acr.UserDialogs;
using SolnoLor.Utilities;
using Plugin.Permissions;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Plugins.PictureChooser;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using Android.App;
using Android.OS;
using Xamarin;
using SolnoLor.Client.Droid.Widgets;
using SolnoLor.Client.Droid.Views.Base;

namespace SolnoLor.Client.Droid
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {
            // Typefaces are loaded from the app's asset folder into static fields on AltTypeFaces,
            // where other code reads them.
            AltTypeFaces.RubbleFont = Typeface.CreateFromAsset(applicationContext.Assets, "fonts/pts55f.ttf");
            AltTypeFaces.RobotoLightFont = Typeface.CreateFromAsset(applicationContext.Assets, "fonts/Roboto-Light.ttf");
            var RobotoRegularFont = Typeface.CreateFromAsset(applicationContext.Assets, "fonts/Roboto-Regular.ttf");

            // Subscribed in the constructor, before initialization finishes; the handler resolves
            // services through Mvx, so a foreground event only works once the container has been
            // built.
            AppCondition.Instance.EnterForeground += AppCondition_Instance_EnterForeground;
        }

        /// <summary>
        /// Runs each time the app enters the foreground: it always reports the metrics event, and
        /// only for a non-null activity does it check whether the PIN screen must be shown again.
        /// </summary>
        void AppCondition_Instance_EnterForeground(object sender, Android.App.Activity e)
        {
            Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.ApplicationEnteringForeground);

            if (e != null)
            {
                // A PIN counts as set when Settings.UserPincode is non-empty; with no stored
                // resume time there is nothing to measure, so no check is made.
                var needAnPin = !string.IsNullOrEmpty(Settings.UserPincode);
                var hasResumeTime = AppCondition.Instance.LastActivityResumeTime.HasValue;

                if (needAnPin && hasResumeTime)
                {
                    var inactiveTime = DateTime.Now - AppCondition.Instance.LastActivityResumeTime.Value;
                    // The check is strictly greater than 20 minutes: a last resume at 10:00 and a
                    // foreground at 10:25 gives 25 and shows the PIN screen, while 10:20 gives
                    // exactly 20 and does not.
                    if (inactiveTime.TotalMinutes > 20)
                    {
                        try
                        {
                            // Shown through the presenter registered in CreateViewPresenter, with
                            // IS_REFRESH_CALL passed as "true" in the bundle; any exception raised
                            // while showing is caught and dropped.
                            Mvx.Resolve<IMvxAndroidViewPresenter>().Show(new MvxViewModelRequest(typeof(UserPincodeViewModel), new MvxBundle(
                                new Dictionary<string, string>
                                {
                                    { NavigationKeys.IS_REFRESH_CALL, "true" }
                                }), null));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The assembly holding App, which CreateIocProvider scans for view model types.
        /// </summary>
        private static Assembly CoreAssembly => typeof(App).Assembly;

        /// <summary>
        /// Adds short prefixes that layout files can use in custom view element names in place of
        /// full namespaces; the base dictionary is extended, not replaced.
        /// </summary>
        protected override IDictionary<string, string> ViewNamespaceAbbreviations
        {
            get
            {
                var result = base.ViewNamespaceAbbreviations;
                result["PullToRefresh"] = "PullToRefresharp.Android.Views";
                result["Ext"] = "SolnoLor.Client.Droid.Extensions";
                return result;
            }
        }
        /// <summary>
        /// Assemblies searched for view types when layouts are inflated, added on top of the base
        /// list; the same list is handed to the presenter in CreateViewPresenter.
        /// </summary>
        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                return new List<Assembly>(base.AndroidViewAssemblies)
                {
                    typeof(Android.Support.V4.Widget.DrawerLayout).Assembly,
                    typeof (MvxListView).Assembly,
                    typeof(SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroidN).Assembly,
                    typeof(SQLite.Net.SQLiteConnection).Assembly
                };
            }
        }

        protected override IMvxApplication CreateApp()
        {
            return new SolnoLor.Common.App();
        }


        /// <summary>
        /// Runs near the end of setup, after the container exists, so Mvx.Resolve works here; the
        /// base call comes last.
        /// </summary>
        protected override void InitializeLastChance()
        {
            // Adds a TLS callback that accepts a server certificate only when the platform
            // reported no policy errors.
            ServicePointManager.ServerCertificateValidationCallback += 
                (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
            // On tablets, a view model cache is registered as a singleton in place of the default.
            if (AppCondition.Instance.IsTablet)
            {
                Mvx.RegisterSingleton<IMvxSingleViewModelCache>(new TabletViewModelCache());
            }
            Insights.Initialize("YOUR_INSIGHTS_API_KEY", ApplicationContext, false);
            // Resolving here creates the single DeviceService instance, registered SingleInstance,
            // during startup; the returned value is not kept.
            Mvx.Resolve<IDeviceService>();
            // The lambda reads CurrentActivity each time dialogs need it, so dialogs attach to
            // whichever activity is current rather than the one present at startup.
            UserDialogs.Instance = new DroidUserDialogsImpl(() => AppCondition.Instance.CurrentActivity);
            // Copies the server choice stored in settings into RequestUrls before base
            // initialization runs.
            RequestUrls.CurrentServer = Settings.ServerType;
            base.InitializeLastChance();
        }
       

        /// <summary>
        /// Builds the Autofac container. Types marked SingleInstance are created once and shared by
        /// every resolve, while the rest get a new instance per resolve, which is Autofac's
        /// default. Every type in the core assembly assignable to MvxViewModel is registered both
        /// as itself and as IMvxViewModel.
        /// </summary>
        protected override IMvxIoCProvider CreateIocProvider()
        {
            var builder = new ContainerBuilder();
            builder.RegisterAssemblyTypes(CoreAssembly)
                .AssignableTo<MvxViewModel>()
                .AsSelf()
                .As<IMvxViewModel>();
            builder.RegisterType<DroidTargetPlatform>()
                .As<ITargetPlatform>();
            builder.RegisterType<CustomWebBrowserTask>()
                .As<IMvxWebBrowserTask>();
            builder.RegisterType<DroidSQLiteConnectionFactory>()
                .As<ISQLiteConnectionFactory>();
            builder
                .RegisterType<YandexMetricaWraper>()
                .As<IMetrica>();
            // The location watcher and location plugin are singletons, so all callers get the same
            // instance.
            builder.RegisterType<DroidLocationWatcher>()
                .As<IMvxLocationWatcher>().SingleInstance();
            builder.RegisterType<LocationServicePlugin>()
                .As<ILocationServicePlugin>().SingleInstance();
            builder.RegisterType<PushDataService>()
                .As<IPushDataService>().SingleInstance();
         

            builder.RegisterType<AndroidHttpClientFactory>()
                .As<IHttpClientFactory>();
            builder.RegisterType<FilePickerPlugin>().As<IFilePickerPlugin>();
            builder.RegisterType<FileOperationsPlugin>().As<IFileOperationsPlugin>();
            builder.RegisterType<FileCachePlugin>()
               .As<IFileCachePlugin>().SingleInstance();

            builder.RegisterType<Plugin.Settings.SettingsImplementation>()
                .As<Plugin.Settings.Abstractions.ISettings>();
            builder.RegisterType<RatePopupPlugin>()
                   .As<IRatePopupPlugin>();

            builder.RegisterType<CalendarPlugin>()
                   .As<ICalendarPlugin>();

            builder.RegisterType<SharePlugin>()
                   .As<ISharePlugin>();

            builder.RegisterType<DeviceService>()
                   .As<IDeviceService>().SingleInstance();

            builder.RegisterType<BarcodeScannerPlugin>()
                   .As<IBarcodeScannerPlugin>().SingleInstance();
            builder.RegisterType<DroidCurrentViewModelPlugin>()
                   .As<ICurrentViewModelPlugin>().SingleInstance();
            builder.RegisterType<BannersContainer>().SingleInstance();
            builder.RegisterType<CallPhone>().As<IMvxPhoneCallTask>().SingleInstance();
            builder.RegisterType<BadgePlugin>().As<IBadgePlugin>().SingleInstance();
            builder.RegisterType<DroidUserDialogsImpl>().As<IUserDialogs>();

            builder.RegisterType<PermissionPlugin>()
                    .As<IPermissionPlugin>();

            builder.RegisterType<SharedPrefsPlugin>().As<ISharedPrefs>();
            builder.RegisterType<PermissionPopupPlugin>().As<IPermissionPopupPlugin>();

            builder.RegisterType<AccessibilityProviderPlugin>().As<IAccessibilityProvider>();
            builder.RegisterType<DroidComposeEmailTask>().As<MvvmCross.Plugins.Email.IMvxComposeEmailTask>();

            builder.RegisterType<CustomMvxPictureChooserTask> ().As<IMvxPictureChooserTask>().SingleInstance();

            // No registrations can be added to the builder after Build; the built container is
            // wrapped and returned as the MvvmCross IoC provider, so Mvx.Resolve and
            // Mvx.RegisterSingleton calls go through it.
            var autoFac = builder.Build();
            return new CustomAutofacMvxIocProvider(autoFac);
        }

        /// <summary>
        /// Maps a view type plus a property name to the binding class used when a layout binds that
        /// property; for example, GlideUrl on an ImageView creates an ImageViewGlideUrlBinding. The
        /// base factories are filled first, and these are added after them.
        /// </summary>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            registry.RegisterPropertyInfoBindingFactory(typeof(WebViewUrlBinding),
                                            typeof(WebView), "Url");
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("DrawableId",
                imageView => new MvxImageViewDrawableTargetBinding(imageView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("GlideUrl",
                imageView => new ImageViewGlideUrlBinding(imageView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("GlideBody",
                imageView => new ImageVIewGlideByteArrayBinding(imageView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("DrawableName",
                imageView => new MvxImageViewDrawableNameTargetBinding(imageView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("AssetImagePath",
                imageView => new MvxImageViewImageTargetBinding(imageView)));

            registry.RegisterCustomBindingFactory<WebView>("Url",
                                   webView => new WebViewUrlBinding(webView));
            registry.RegisterFactory(new MvxCustomBindingFactory<WebView>("Html",
                                 webView => new WebViewHtmlBinding(webView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("Html",
                                textView => new TextViewHtmlBinding(textView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("FontName",
                                textView => new FontFamilyBinding(textView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextColor",
                                textView => new TextColorBinding(textView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<SolnoLor.Client.Droid.Extensions.HtmlTextView>("Html",
                textView => new HtmlTextViewHtmlBinding(textView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<RatingBar>("RatingCustom",
                textView => new RatingBinding(textView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<global::Android.Widget.Switch>("Checked",
                switchcompat => new SwitchBinding(switchcompat)));
            registry.RegisterFactory(new MvxCustomBindingFactory<Android.Support.V7.Widget.SwitchCompat>("IsChecked",
                switchcompat => new SwitchCompatBinding(switchcompat)));
            registry.RegisterFactory(new MvxCustomBindingFactory<MvxAppCompatRadioGroup>("Selected",
                switchcompat => new MvxAppCompatRadioGroupSelectedItemBinding(switchcompat)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("DrawableName",
                imageView => new MvxImageViewDrawableNameTargetBinding(imageView)));
        }

        /// <summary>
        /// AddOrOverwrite replaces any converter named "Language" that the base call already
        /// registered.
        /// </summary>
        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            base.FillValueConverters(registry);
            registry.AddOrOverwrite("Language", new MvxLanguageConverter());
        }

        /// <summary>
        /// The presenter is also registered as a singleton so the foreground handler can resolve
        /// IMvxAndroidViewPresenter and show the PIN screen.
        /// </summary>
        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            var mvxAndroid = new CustomFragmentsPresenter(AndroidViewAssemblies);
            Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(mvxAndroid);
            return mvxAndroid;
        }
        /// <summary>
        /// Static, so one dictionary is shared across the process; it starts empty.
        /// </summary>
        public static Dictionary<Type, Type> HostedViewModels = new Dictionary<Type, Type>();
    }
}
