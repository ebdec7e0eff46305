/*
 * Configures the MvvmCross container when the application starts and hands control to GuAppStart.
 * Initialize registers services, content providers, navigation objects, repositories and shared
 * containers. It then creates the SQLite tables, restores the stored user id into the session,
 * selects the server and starts catalog loading. Providers and most repositories are registered
 * with RegisterType, so each resolve gets a new instance, while the containers and a few providers
 * are singletons shared by every resolver. Order matters: the database context must be registered
 * before the cache repository singleton and table creation resolve it.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.PictureChooser;
using SolnoLor.Common.Component;
using SolnoLor.Common.Converters;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.Provider;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Common.ViewModels.Social;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Banner;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Kladr;
using SolnoLor.ContentProviders.Map;
using SolnoLor.ContentProviders.Payment;
using SolnoLor.ContentProviders.Profile;
using SolnoLor.ContentProviders.Quiz;
using SolnoLor.ContentProviders.Search;
using SolnoLor.ContentProviders.Services;
using SolnoLor.ContentProviders.Utility;
using SolnoLor.ContentProviders.Yandex;
using SolnoLor.Data.Context;
using SolnoLor.Data.Repository;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.SAL.Providers;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities.TargetPlatform;
using System;
using System.Linq;
using Acr.UserDialogs;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Administration;

namespace SolnoLor.Common
{
    public class App : MvxApplication
    {
        /// <summary>
        /// SQLite database file name; public and static so it can be read without an App instance.
        /// </summary>
        public static readonly string DbName = "GuStorage.sqlite";
        private ITargetPlatform _targetPlatform;

        /// <summary>
        /// Find viewModel by name.
        /// </summary>
        /// <param name="typeName">Type name.</param>
        /// <returns>Type.</returns>
        public Type FindViewModelTypeByName(string typeName)
        {
            // Searches only the types CreatableTypes yields and matches the simple Name without
            // namespace. It returns null when nothing matches, and the first hit when two
            // namespaces share a name.
            return CreatableTypes().FirstOrDefault(t => t.Name == typeName);
        }

        public override void Initialize()
        {
            // Base initialization runs before any of the registrations below.
            base.Initialize();

            // Convention registration: every creatable type whose name ends in "Service" is bound
            // to the interfaces it implements, built on first resolve and reused afterwards.
            CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();

            // RegisterType creates a fresh provider on every resolve, so no provider instance is
            // shared between resolvers.
            Mvx.RegisterType<IAuthorizationVALNOZOContentProvider, AuthorizationVALNOZOContentProvider>();
            Mvx.RegisterType<IProfileContentProvider, ProfileContentProvider>();
            Mvx.RegisterType<IKidsContentProvider, KidsContentProvider>();
            Mvx.RegisterType<IServiceContentProvider, ServiceContentProvider>();
            Mvx.RegisterType<IOrderContentProvider, OrderContentProvider>();
            Mvx.RegisterType<ICatalogContentProvider, CatalogContentProvider>();
            Mvx.RegisterType<ICustomServiceContentProvider, CustomServiceContentProvider>();
            Mvx.RegisterType<IPaymentContentProvider, PaymentContentProvider>();
            Mvx.RegisterType<IInformersContentProvider, InformersContentProvider_Personal>();
            Mvx.RegisterType<ISupportContentProvider, SupportContentProvider>();
            Mvx.RegisterType<IMapContentProvider, MapContentProvider>();
            Mvx.RegisterType<IBannersContentProvider, BannersContentProvider>();
            Mvx.RegisterType<IPushContentProvider, PushContentProvider>();
            Mvx.RegisterType<IGepsContentProvider, GepsContentProvider>();
            Mvx.RegisterType<IEventsContentProvider, EventsContentProvider>();
            Mvx.RegisterType<IKladrContentProvider, KladrContentProvider>();
            Mvx.RegisterType<IYandexContentProvider, YandexContentProvider>();
            Mvx.RegisterType<IFeedContentProvider, FeedContentProvider>();
            Mvx.RegisterType<IQuizContentProvider, QuizContentProvider>();
            Mvx.RegisterType<IUtilityContentProvider, UtilityContentProvider>();

            Mvx.RegisterType<ISocialLinkContentProvider, SocialLinkContentProvider>();
            Mvx.RegisterType<ISearchContentProvider, SearchContentProvider>();
            Mvx.RegisterType<IConsentsContentProvider, ConsentsContentProvider>();

            Mvx.RegisterType<SolnoLor.Common.Component.IMapComponent, SolnoLor.Common.Component.MapComponent>();
            Mvx.RegisterType<SolnoLor.Common.Component.IProfileComponent, SolnoLor.Common.Component.ProfileComponent>();

            //navigation
            Mvx.RegisterType<INavigationObject<FeedItemDecor>, FeedDetailsNavigationObject>();
            Mvx.RegisterType<INavigationObject<SolnoLor.Entities.OnlineCatalog.Service>, SolnoLor.Common.Navigation.ServiceNavigationObject>();
            Mvx.RegisterType<INavigationObject<SolnoLor.Entities.OnlineCatalog.Passport>, SolnoLor.Common.Navigation.PassportNavigationObject>();
            Mvx.RegisterType<IDeeplinkNavigationService, DeeplinkNavigationService>();

            // One RefreshSessionProvider, created now, serves every resolve of
            // IRefreshSessionProvider.
            Mvx.RegisterSingleton<IRefreshSessionProvider>(new RefreshSessionProvider());

            // Registered under its concrete type, so it must be resolved as
            // StringResourcesProvider rather than through an interface.
            Mvx.RegisterSingleton(new StringResourcesProvider());

            // Virtual hook so a derived App can supply its own ICommonObjectsService.
            RegisterCommonObjServ();

            Mvx.RegisterType<IMvxJsonConverter, MvxJsonConverter>();

            // Must come before CreateDbTables and before anything that resolves IDbContext.
            RegisterDal();

            //Инициализация валидатора формы.
            Mvx.RegisterType<IValidator, Validator>();

            // GuAppStart picks the first screen, either login or pincode, when MvvmCross starts
            // the app.
            RegisterAppStart(new GuAppStart());

            // Restores the stored user id into the session singleton; with no stored id, the
            // session's UserId is left as it is.
            if (Settings.ValnozoOid.HasValue())
            {
                SAL.Security.Session.Instance.UserId = Settings.ValnozoOid;
            }

            // Tables can only be created here because RegisterDal has already registered
            // IDbContext.
            CreateDbTables();
            ReadSettings();

            // Mvx.Resolve fails when no ITargetPlatform is registered, unlike the TryResolve
            // checks used for the optional plugins below.
            _targetPlatform = Mvx.Resolve<ITargetPlatform>();

            // Each container is created once here, and the same instance is returned to every
            // resolver, so they act as app-wide shared state.
            Mvx.RegisterSingleton<BannersContainer>(new BannersContainer());
            Mvx.RegisterSingleton<BadgeContainer>(new BadgeContainer());
            Mvx.RegisterSingleton<PhotoContainer>(new PhotoContainer());
            Mvx.RegisterSingleton<CatalogServicesContainer>(new CatalogServicesContainer());
            Mvx.RegisterSingleton<InformersContainer>(new InformersContainer());
            Mvx.RegisterSingleton<SocialContainer>(new SocialContainer());
            Mvx.RegisterSingleton<MapContainer>(new MapContainer());

            // Virtual; analytics start only if an IMetrica implementation is registered.
            StartMetric();

            var checkImagesHelper = new VersionCheckHelper();
            checkImagesHelper.UpdateCatalogueCacheData();

            var imageLoader = new ImageLoaderService();

            // Set before LoadOnlineCatalog runs below; GuAppStart.InitSettings later sets it again
            // from the same setting.
            RequestUrls.CurrentServer = Settings.ServerType;

            IFileCachePlugin cacheExtra;
            // The file cache plugin is optional. When it is not registered, the cache is not
            // initialized and the online catalog is not loaded.
            if (Mvx.TryResolve(out cacheExtra))
            {
                // Init must run before LoadOnlineCatalog.
                cacheExtra.Init();

                imageLoader.LoadOnlineCatalog();
            }

            // The factory overload defers reading UserDialogs.Instance until the first resolve.
            Mvx.RegisterSingleton<IUserDialogs>(() => UserDialogs.Instance);
            // Registers the same loader instance that may already be loading, so resolvers share
            // its state.
            Mvx.RegisterSingleton(imageLoader);
        }



        /// <summary>
        /// Registers the shared common-objects service; an app may register its own variant.
        /// </summary>
        protected virtual void RegisterCommonObjServ()
        {
            // Created eagerly; one instance serves all resolvers.
            Mvx.RegisterSingleton<ICommonObjectsService>(new Implementation.CommonObjectsService());
        }

        protected virtual void StartMetric()
        {
            IMetrica metric;
            // TryResolve makes analytics optional; with no IMetrica registered, the method does
            // nothing.
            if (Mvx.TryResolve(out metric))
            {
                metric.Start("YOUR_METRICA_API_KEY");
            }
        }

        private static void RegisterDal()
        {
            // Each resolve creates a new DbContext, which CreateDbTables disposes once it is done.
            Mvx.RegisterType<IDbContext, DbContext>();

            Mvx.RegisterType<IBaseEntityRepository<CatalogService>, BaseEntityRepository<CatalogService>>();
            Mvx.RegisterType<IBaseEntityRepository<CatalogSubservice>, BaseEntityRepository<CatalogSubservice>>();
            Mvx.RegisterType<IBaseEntityRepository<ServiceDepartment>, BaseEntityRepository<ServiceDepartment>>();
            Mvx.RegisterType<IBaseEntityRepository<CatalogServiceToDepartmentLink>, BaseEntityRepository<CatalogServiceToDepartmentLink>>();
            Mvx.RegisterType<IBaseEntityRepository<LogEntry>, BaseEntityRepository<LogEntry>>();
            // Unlike the other repositories, the cache-record repository is a single instance
            // built now around one IDbContext resolved at this moment, so it depends on the
            // registration above.
            Mvx.RegisterSingleton<IBaseEntityRepository<CacheRequestRecord>>(new BaseEntityRepository<CacheRequestRecord>(Mvx.Resolve<IDbContext>()));
            Mvx.RegisterType<IBaseEntityRepository<SearchHistoryService>, BaseEntityRepository<SearchHistoryService>>();

        }

        private void ReadSettings()
        {

        }

        private void CreateDbTables()
        {
            // The using block disposes the context after all tables are created.
            using (var db = Mvx.Resolve<IDbContext>())
            {
                // Covers the same entity types as the repositories registered in RegisterDal.
                db.CreateTable<LogEntry>();
                db.CreateTable<CatalogService>();
                db.CreateTable<CatalogSubservice>();
                db.CreateTable<ServiceDepartment>();
                db.CreateTable<CatalogServiceToDepartmentLink>();
                db.CreateTable<CacheRequestRecord>();
                db.CreateTable<SearchHistoryService>();
            };
        }
    }
}
