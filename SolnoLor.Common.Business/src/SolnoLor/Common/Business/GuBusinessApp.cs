/*
 * Wires the business edition of the MvvmCross app. BusinessApp.Initialize runs the base setup,
 * then registers business implementations over the shared services and installs BusinessAppStart.
 * Its locator swaps requested common view models for business subclasses before building them
 * through IoC. At start, InitSettings prepares persisted settings and a fresh session, and its
 * result picks the tutorial, login or pincode screen.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.Common.Business.ViewModels;
using SolnoLor.Common.Business.ViewModels.Bill;
using SolnoLor.Common.Business.ViewModels.Feed;
using SolnoLor.Common.Business.ViewModels.Profile;
using SolnoLor.Common.Business.ViewModels.CustomServices;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.Business.ViewModels.Informers;
using SolnoLor.Common.Business.ViewModels.Payments;
using SolnoLor.Common.Business.ViewModels.Banners;
using SolnoLor.Common.Business.Implementation;
using SolnoLor.Common.Business.Services;
using SolnoLor.Common.Services;
using System;
using System.Collections.Generic;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Cryptography;
using SolnoLor.Entities.Extensions;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Services;
using SolnoLor.ContentProviders.Services.Business;
using SolnoLor.Common.Component;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.Business.Component;
using SolnoLor.Common.Business.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Common.Business
{
    public class BusinessAppStart : GuAppStart
    {
        /// <summary>
        /// InitSettings must run first because it fills the salt, pincode addition, session id and
        /// server before any screen appears. The first-launch flag is cleared only on the tutorial
        /// branch. Later launches show the login screen when no pincode is stored, and the pincode
        /// screen otherwise.
        /// </summary>
        public override void Start(object hint = null)
        {
            if (this.InitSettings())
            {
                ShowViewModel<FirstUsageTutorialViewModel>();
                Settings.IsFirstLaunch = false;
            }
            else
            {
                if (String.IsNullOrEmpty(Settings.UserPincode))
                {
                    ShowViewModel<LoginViewModel>();
                }
                else
                {
                    ShowViewModel<UserPincodeViewModel>();
                }
            }
        }

        /// <summary>
        /// Returns true only on first launch when no ValnozoOid is stored yet.
        /// </summary>
        protected override bool InitSettings()
        {
            // The result depends only on these two settings. A first launch that already has a
            // stored ValnozoOid therefore skips the tutorial.
            bool result = Settings.IsFirstLaunch && !Settings.ValnozoOid.HasValue();
            if (String.IsNullOrEmpty(Settings.Salt))
            {
                // The salt is created only when none is stored, so it stays the same across
                // launches. Eight bytes encode to 12 Base64 characters, including one padding
                // character.
                Settings.Salt = Convert.ToBase64String(RSACryptoHelper.CreateSalt(8));
            }
            if (String.IsNullOrEmpty(Settings.PincodeAddition))
            {
                Settings.PincodeAddition = Mvx.Resolve<IDeviceService>().VendorId;
            }
            // A new id is created on every call, so each app start gets its own mobile session.
            Session.Instance.MobileSessionId = Guid.NewGuid().ToString();
            RequestUrls.CurrentServer = Settings.ServerType;
            return result;
        }
    }

    public class GuBusinessMvxViewModelLocator : MvxDefaultViewModelLocator
    {
        /// <summary>
        /// Keys are the types callers request; values are the types actually constructed. The Map
        /// key is fully qualified to keep it apart from the unqualified MapViewModel value, which
        /// resolves through the using directives.
        /// </summary>
        public readonly Dictionary<Type, Type> ViewModelMapping = new Dictionary<Type, Type>
        {
            {typeof(UserPincodeViewModel), typeof(UserPincodeViewModel_Business)},
            {typeof(RootViewModel), typeof(RootViewModel_Business)},
            {typeof(ProfileViewModel), typeof(ProfileViewModel_Business)},
            {typeof(PushOptionsViewModel), typeof(PushOptionsViewModel_Business)},
            {typeof(FeedViewModel), typeof(FeedViewModel_Business)},
            {typeof(ServicesViewModel), typeof(ServicesViewModel_Business)},
            {typeof(OnlineServicesCatalogViewModel), typeof(OnlineServicesCatalogViewModel_Business)},
            {typeof(BillWebPaymentViewModel), typeof(BillWebPaymentViewModel_Business)},
            {typeof(DebtsViewModel), typeof(DebtsViewModel_Business)},
            {typeof(AboutApplicationViewModel), typeof(AboutApplicationViewModel_Business)},
            {typeof(GibddFineDetailsViewModel), typeof(GibddFineDetailsViewModel_Business)},
            {typeof(PaymentsViewModel), typeof(PaymentsViewModel_Business)},
            {typeof(LoginViewModel), typeof(LoginViewModel_Business)},
            {typeof(WebAuthViewModel), typeof(WebAuthViewModel_Business)},
            {typeof(WebFormServiceViewModel), typeof(WebFormServiceViewModel_Business)},
            {typeof(OrderDetailsViewModel), typeof(OrderDetailsViewModel_Business)},
            {typeof(SolnoLor.Common.ViewModels.Map.MapViewModel), typeof(MapViewModel)}
        };

        /// <summary>
        /// Unmapped types pass through unchanged. Construction goes through Mvx.IocConstruct, so
        /// constructor dependencies are injected. A construction error is rethrown with the
        /// substituted type's name; a request for ProfileViewModel that fails would report
        /// ProfileViewModel_Business. The lifecycle then runs on that instance with the given
        /// bundles.
        /// </summary>
        public override IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            if (ViewModelMapping.ContainsKey(viewModelType))
            {
                viewModelType = ViewModelMapping[viewModelType];
            }
            IMvxViewModel objectFromType;
            try
            {
                objectFromType = (IMvxViewModel) Mvx.IocConstruct(viewModelType);
            }
            catch (Exception exception)
            {
                throw exception.MvxWrap("Problem creating viewModel of type {0}", viewModelType.Name);
            }
            this.RunViewModelLifecycle(objectFromType, parameterValues, savedState);
            return objectFromType;
        }
    }

    public class BusinessApp : App
    {
        protected override IMvxViewModelLocator CreateDefaultViewModelLocator()
        {
            return new GuBusinessMvxViewModelLocator();
        }

        protected override void StartMetric()
        {
            IMetrica api;
            // TryResolve lets the app start silently without metrics when no IMetrica is
            // registered.
            if (Mvx.TryResolve(out api))
            {
                api.Start(Constants.YandexMetrikaApiKey);
            }
        }

        public override void Initialize()
        {
            // The base setup runs first, so these later registrations replace any it made for the
            // same types. RegisterType gives a new instance per resolve, while RegisterSingleton
            // shares the single instance passed here. The app start is registered last.
            base.Initialize();
            Mvx.RegisterType<IInformersContentProvider, InformersContentProvider_Business>();
            Mvx.RegisterType<IKnoBusinessContentProvider, KnoBusinessContentProvider>();
            Mvx.RegisterType<IFeedContentProvider, FeedBusinessContentProvider>();
            Mvx.RegisterType<BannersContainerConfiguration, BusinessBannerContainerConfiguration>();
            Mvx.RegisterSingleton<IKndContentProvider>(new KndBusinessContentProvider());
            Mvx.RegisterSingleton<BannersContainer>(new BannersContainer_Business());
            Mvx.RegisterSingleton<InformersContainer>(new InformersContainer_Business());
            Mvx.RegisterType<IProfileComponent, ProfileComponent_Business>();
            Mvx.RegisterType<ICatalogContentProvider, CatalogContentProvider_Business>();
            Mvx.RegisterType<IDeeplinkNavigationService, DeeplinkNavigationService_Business>();
            Mvx.RegisterType<PushUseCase, PushUseCase>();
            this.RegisterAppStart(new BusinessAppStart());
        }

        protected override void RegisterCommonObjServ()
        {
            // One business object-service instance is shared by every resolver of
            // ICommonObjectsService.
            Mvx.RegisterSingleton<ICommonObjectsService>(new CommonObjectService_Business());
        }
    }
}
