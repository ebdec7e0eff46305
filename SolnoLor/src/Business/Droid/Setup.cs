using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Autofac;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using MvvmCross.Localization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.PictureChooser;
using MvvmCross.Plugins.WebBrowser;
using Acr.UserDialogs;
using RestSharp.Portable;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.CustomBindings;
using SolnoLor.Business.Droid.Factory;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.IoC;
using SolnoLor.Business.Droid.Plugins;
using SolnoLor.Business.Droid.TargetPlatform;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Business;
using SolnoLor.Common.Component;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Services;
using SolnoLor.Common.TargetPlatform;
using SolnoLor.Common.ViewModels;
using SolnoLor.ContentProviders.Employee;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Data.Interface;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Business.Droid
{
    /// <summary>
    /// MvvmCross bootstrap of the Business app: loads the shared fonts, builds the Autofac
    /// container with the platform plugins, registers the custom bindings and creates the
    /// fragment presenter. The application is BusinessApp.
    /// </summary>
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {
            AltTypeFaces.RubbleFont = Typeface.CreateFromAsset(applicationContext.Assets, "fonts/pts55f.ttf");
            AltTypeFaces.RobotoLightFont = Typeface.CreateFromAsset(applicationContext.Assets, "fonts/Roboto-Light.ttf");

            AppCondition.Instance.EnterForeground += AppCondition_Instance_EnterForeground;
        }

        /// <summary>
        /// Back in the foreground after more than 20 minutes with a stored PIN, the PIN screen
        /// opens again (as a refresh call).
        /// </summary>
        void AppCondition_Instance_EnterForeground(object sender, Android.App.Activity e)
        {
            Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.ApplicationEnteringForeground);

            if (e != null)
            {
                var needAnPin = !string.IsNullOrEmpty(Settings.UserPincode);
                var hasResumeTime = AppCondition.Instance.LastActivityResumeTime.HasValue;

                if (needAnPin && hasResumeTime)
                {
                    var inactiveTime = DateTime.Now - AppCondition.Instance.LastActivityResumeTime.Value;
                    if (inactiveTime.TotalMinutes > 20)
                    {
                        try
                        {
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
        /// The view models of the common part and of the business part are registered from these.
        /// </summary>
        private static Assembly[] CoreAssemblies => new[] { typeof(App).Assembly, typeof(BusinessApp).Assembly };

        protected override IDictionary<string, string> ViewNamespaceAbbreviations
        {
            get
            {
                var result = base.ViewNamespaceAbbreviations;
                result["Ext"] = "SolnoLor.Business.Droid.Extensions";
                return result;
            }
        }

        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                return new List<Assembly>(base.AndroidViewAssemblies)
                {
                    typeof(Android.Support.V4.Widget.DrawerLayout).Assembly,
                    typeof(MvxListView).Assembly
                };
            }
        }

        protected override IMvxApplication CreateApp()
        {
            return new BusinessApp();
        }

        /// <summary>
        /// Runs after the application has initialized; the dialogs and the server choice are set
        /// before the first screen is shown.
        /// </summary>
        protected override void InitializeLastChance()
        {
            ServicePointManager.ServerCertificateValidationCallback +=
                (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
            if (AppCondition.Instance.IsTablet)
            {
                Mvx.RegisterSingleton<IMvxSingleViewModelCache>(new TabletViewModelCache());
            }
            Mvx.Resolve<IDeviceService>();
            // Dialogs attach to whichever activity is current when they are shown.
            UserDialogs.Instance = new DroidUserDialogsImpl(() => AppCondition.Instance.CurrentActivity);
            RequestUrls.CurrentServer = Settings.ServerType;
            base.InitializeLastChance();
        }

        /// <summary>
        /// Types registered without SingleInstance get a new instance on every resolve.
        /// </summary>
        protected override IMvxIoCProvider CreateIocProvider()
        {
            var builder = new ContainerBuilder();
            builder.RegisterAssemblyTypes(CoreAssemblies)
                .AssignableTo<MvxViewModel>()
                .AsSelf()
                .As<IMvxViewModel>();
            builder.RegisterType<DroidTargetPlatform>()
                .As<ITargetPlatform>();
            builder.RegisterType<DroidAppConfiguration>()
                .As<IAppConfiguration>();
            builder.RegisterType<CustomWebBrowserTask>()
                .As<IMvxWebBrowserTask>();
            builder.RegisterType<DroidSQLiteConnectionFactory>()
                .As<ISQLiteConnectionFactory>();
            builder.RegisterType<YandexMetricaWraper>()
                .As<IMetrica>();
            // Shared so that every consumer watches the same location stream.
            builder.RegisterType<DroidLocationWatcher>()
                .As<IMvxLocationWatcher>().SingleInstance();
            builder.RegisterType<LocationServicePlugin>()
                .As<ILocationServicePlugin>().SingleInstance();
            builder.RegisterType<PushDataService>()
                .As<IPushDataService>().SingleInstance();

            builder.RegisterType<AndroidHttpClientFactory>()
                .As<IHttpClientFactory>();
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
            builder.RegisterType<BadgePlugin>()
                .As<IBadgePlugin>().SingleInstance();
            builder.RegisterType<DroidCurrentViewModelPlugin>()
                .As<ICurrentViewModelPlugin>().SingleInstance();
            builder.RegisterType<CallPhone>().As<IMvxPhoneCallTask>().SingleInstance();
            builder.RegisterType<PermissionPlugin>()
                .As<IPermissionPlugin>();
            builder.RegisterType<SharedPrefsPlugin>().As<ISharedPrefs>();
            builder.RegisterType<PermissionPopupPlugin>().As<IPermissionPopupPlugin>();
            builder.RegisterType<AccessibilityProviderPlugin>().As<IAccessibilityProvider>();
            builder.RegisterType<CustomMvxPictureChooserTask>().As<IMvxPictureChooserTask>().SingleInstance();
            builder.RegisterType<DroidExternalApplication>().As<ExternalApplication>().SingleInstance();
            // Resolved by the business view models; neither application registers these.
            builder.RegisterType<AccessRightsLoader>().SingleInstance();
            builder.RegisterType<OrganizationsContentProvider>().As<IOrganizationsContentProvider>();
            builder.RegisterType<EmployeeContentProvider>().As<IEmployeeContentProvider>();

            var autoFac = builder.Build();
            return new CustomAutofacMvxIocProvider(autoFac);
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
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
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextColor",
                textView => new TextColorBinding(textView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<MvxAppCompatRadioGroup>("Selected",
                radioGroup => new MvxAppCompatRadioGroupSelectedItemBinding(radioGroup)));
            registry.RegisterCustomBindingFactory<Android.Webkit.WebView>("Url",
                webView => new WebViewUrlBinding(webView));
        }

        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            base.FillValueConverters(registry);
            registry.AddOrOverwrite("Language", new MvxLanguageConverter());
        }

        /// <summary>
        /// Also registered as a singleton, so the foreground handler resolves the same instance.
        /// </summary>
        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            var mvxAndroid = new CustomFragmentsPresenter(AndroidViewAssemblies);
            Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(mvxAndroid);
            return mvxAndroid;
        }
    }
}
