// Stand-in for MvvmCross (working replacement): view dispatcher contracts, navigation service and the portable setup sequence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Core.Views
{
    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }
}

namespace MvvmCross.Core.Navigation
{
    /// <summary>
    /// The code resolves the service and calls nothing on it.
    /// </summary>
    public interface IMvxNavigationService
    {
    }

    public class MvxNavigationService : IMvxNavigationService
    {
    }
}

namespace MvvmCross.Core.Platform
{
    /// <summary>
    /// The portable start: IoC, bootstrap actions (plugins), platform services, the view dispatcher,
    /// navigation services, the application and its Initialize, then InitializeLastChance.
    /// </summary>
    public abstract class MvxSetup
    {
        public bool IsInitialized { get; private set; }

        public virtual void Initialize()
        {
            if (IsInitialized)
                return;
            IsInitialized = true;

            CreateIocProvider();
            RunBootstrapActions();
            InitializePlatformServices();

            var viewDispatcher = CreateViewDispatcher();
            if (viewDispatcher != null)
            {
                Mvx.RegisterSingleton<IMvxViewDispatcher>(viewDispatcher);
                Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(viewDispatcher);
            }
            Mvx.RegisterSingleton<IMvxNavigationSerializer>(new MvxNavigationSerializer());
            Mvx.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());

            var app = CreateApp();
            Mvx.RegisterSingleton<IMvxApplication>(app);
            Mvx.RegisterSingleton<IMvxViewModelLocatorCollection>(app);

            var lookup = new MvxViewModelByNameLookup();
            foreach (var assembly in GetViewModelAssemblies(app))
                lookup.AddAll(assembly);
            Mvx.RegisterSingleton<IMvxViewModelByNameLookup>(lookup);

            app.Initialize();
            InitializeLastChance();
        }

        protected virtual IMvxIoCProvider CreateIocProvider()
        {
            return MvxSimpleIoCContainer.Initialize();
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual IMvxViewDispatcher CreateViewDispatcher()
        {
            return null;
        }

        protected virtual void InitializePlatformServices()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        protected virtual IEnumerable<Assembly> GetViewModelAssemblies(IMvxApplication app)
        {
            var mvxApp = app as MvxApplication;
            return mvxApp != null ? mvxApp.ApplicationAssemblies() : new[] { app.GetType().Assembly };
        }

        protected virtual IEnumerable<Assembly> GetBootstrapOwningAssemblies()
        {
            return new[] { GetType().Assembly };
        }

        protected virtual void RunBootstrapActions()
        {
            var actions = GetBootstrapOwningAssemblies()
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract
                            && t.GetConstructor(Type.EmptyTypes) != null);
            foreach (var type in actions)
                ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
        }
    }
}
