// Stand-in for MvvmCross (working replacement): static IoC and trace entry point (Mvx), singletons, exceptions.
using System;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static IMvxIoCProvider Provider
        {
            get
            {
                var provider = MvxSingleton<IMvxIoCProvider>.Instance;
                if (provider == null)
                {
                    lock (typeof(Mvx))
                    {
                        // Unlike MvvmCross, where these static calls fail until the IoC provider
                        // has been set up, this stub creates an MvxSimpleIoCContainer on first use
                        // when no provider exists; the second read under the lock keeps two
                        // threads from both creating one.
                        provider = MvxSingleton<IMvxIoCProvider>.Instance ?? MvxSimpleIoCContainer.Initialize();
                    }
                }
                return provider;
            }
        }

        public static bool CanResolve<TService>() where TService : class
        {
            return Provider.CanResolve<TService>();
        }

        public static bool CanResolve(Type serviceType)
        {
            return Provider.CanResolve(serviceType);
        }

        public static TService Resolve<TService>() where TService : class
        {
            return Provider.Resolve<TService>();
        }

        public static object Resolve(Type serviceType)
        {
            return Provider.Resolve(serviceType);
        }

        public static bool TryResolve<TService>(out TService service) where TService : class
        {
            return Provider.TryResolve(out service);
        }

        public static bool TryResolve(Type serviceType, out object service)
        {
            return Provider.TryResolve(serviceType, out service);
        }

        public static TService GetSingleton<TService>() where TService : class
        {
            return Provider.GetSingleton<TService>();
        }

        public static void RegisterType<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            Provider.RegisterType<TInterface, TType>();
        }

        public static void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Provider.RegisterType(constructor);
        }

        public static void RegisterType(Type interfaceType, Type implementationType)
        {
            Provider.RegisterType(interfaceType, implementationType);
        }

        public static void RegisterSingleton<TInterface>(TInterface service) where TInterface : class
        {
            Provider.RegisterSingleton(service);
        }

        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Provider.RegisterSingleton(constructor);
        }

        public static void RegisterSingleton(Type interfaceType, object service)
        {
            Provider.RegisterSingleton(interfaceType, service);
        }

        public static void RegisterSingleton(Type interfaceType, Func<object> constructor)
        {
            Provider.RegisterSingleton(interfaceType, constructor);
        }

        public static void ConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            Provider.RegisterSingleton<TInterface>(Provider.IoCConstruct<TType>());
        }

        public static T IocConstruct<T>() where T : class
        {
            return Provider.IoCConstruct<T>();
        }

        public static object IocConstruct(Type type)
        {
            return Provider.IoCConstruct(type);
        }

        public static void Trace(string message, params object[] args)
        {
            MvxTrace.Trace(MvxTraceLevel.Diagnostic, message, args);
        }

        public static void Trace(MvxTraceLevel level, string message, params object[] args)
        {
            MvxTrace.Trace(level, message, args);
        }

        public static void Warning(string message, params object[] args)
        {
            MvxTrace.Trace(MvxTraceLevel.Warning, message, args);
        }

        public static void Error(string message, params object[] args)
        {
            MvxTrace.Trace(MvxTraceLevel.Error, message, args);
        }
    }

}

namespace MvvmCross.Platform.Core
{
    public static class MvxDisposableExtensions
    {
        public static void DisposeIfDisposable(this object thing)
        {
            (thing as IDisposable)?.Dispose();
        }
    }

    public abstract class MvxSingleton<TInterface>
        where TInterface : class
    {
        public static TInterface Instance { get; private set; }

        protected MvxSingleton()
        {
            // Each new instance replaces Instance in this stub, unlike MvvmCross, whose
            // MvxSingleton constructor throws an MvxException when an instance already exists.
            Instance = this as TInterface;
        }
    }
}

namespace MvvmCross.Platform.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException()
        {
        }

        public MvxException(string message)
            : base(message)
        {
        }

        public MvxException(string messageFormat, params object[] args)
            : base(MvxTrace.Format(messageFormat, args))
        {
        }

        public MvxException(Exception innerException, string messageFormat, params object[] args)
            : base(MvxTrace.Format(messageFormat, args), innerException)
        {
        }
    }

    public class MvxIoCResolveException : MvxException
    {
        public MvxIoCResolveException(string message)
            : base(message)
        {
        }

        public MvxIoCResolveException(string messageFormat, params object[] args)
            : base(messageFormat, args)
        {
        }

        public MvxIoCResolveException(Exception innerException, string messageFormat, params object[] args)
            : base(innerException, messageFormat, args)
        {
        }
    }
}

namespace MvvmCross.Platform.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, Func<string> message);
        void Trace(MvxTraceLevel level, string tag, string message);
        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
    }

    public class MvxDebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
            Trace(level, tag, message());
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            System.Diagnostics.Debug.WriteLine(tag + ":" + level + ":" + message);
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            Trace(level, tag, MvxTrace.Format(message, args));
        }
    }

    public static class MvxTrace
    {
        public const string Tag = "mvx";

        // The output goes to the IMvxTrace registered with the IoC, else to Debug.
        private static readonly IMvxTrace DefaultTrace = new MvxDebugTrace();

        public static string Format(string message, object[] args)
        {
            if (message == null || args == null || args.Length == 0)
                return message;
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(" ", args);
            }
        }

        public static void Trace(MvxTraceLevel level, string message, params object[] args)
        {
            IMvxTrace trace = null;
            if (MvxSingleton<IoC.IMvxIoCProvider>.Instance != null)
            {
                try
                {
                    MvxSingleton<IoC.IMvxIoCProvider>.Instance.TryResolve(out trace);
                }
                catch (Exception)
                {
                    trace = null;
                }
            }
            var text = Format(message, args);
            (trace ?? DefaultTrace).Trace(level, Tag, text);
            // Warnings and errors also go to the device log (stderr).
            if (level != MvxTraceLevel.Diagnostic)
                Console.Error.WriteLine(Tag + ":" + level + ": " + text);
        }

        /// <summary>
        /// Host hook: told of MvvmCross's own failures (no view for a view model, an exception it masked).
        /// </summary>
        public static Action<string> Failed { get; set; }

        /// <summary>
        /// An error of MvvmCross itself: traced, and handed to the host.
        /// </summary>
        public static void Failure(string message, params object[] args)
        {
            Trace(MvxTraceLevel.Error, message, args);
            Failed?.Invoke(Format(message, args));
        }

        public static void Trace(string message, params object[] args)
        {
            Trace(MvxTraceLevel.Diagnostic, message, args);
        }

        public static void Warning(string message, params object[] args)
        {
            Trace(MvxTraceLevel.Warning, message, args);
        }

        public static void Error(string message, params object[] args)
        {
            Trace(MvxTraceLevel.Error, message, args);
        }
    }
}
