// Stand-in for MvvmCross (working replacement): IoC provider interface, options and the default container.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.IoC
{
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>() where T : class;
        bool CanResolve(Type type);
        T Resolve<T>() where T : class;
        object Resolve(Type type);
        T Create<T>() where T : class;
        object Create(Type type);
        T GetSingleton<T>() where T : class;
        object GetSingleton(Type type);
        bool TryResolve<T>(out T resolved) where T : class;
        bool TryResolve(Type type, out object resolved);
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
        void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class;
        void RegisterType(Type t, Func<object> constructor);
        void RegisterType(Type tFrom, Type tTo);
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterSingleton(Type tInterface, object theObject);
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
        void RegisterSingleton(Type tInterface, Func<object> theConstructor);
        T IoCConstruct<T>() where T : class;
        object IoCConstruct(Type type);
        void CallbackWhenRegistered<T>(Action action);
        void CallbackWhenRegistered(Type type, Action action);
    }

    public interface IMvxPropertyInjectorOptions
    {
    }

    public class MvxPropertyInjectorOptions : IMvxPropertyInjectorOptions
    {
    }

    public interface IMvxPropertyInjector
    {
        void Inject(object target, IMvxPropertyInjectorOptions options = null);
    }

    public interface IMvxIocOptions
    {
        Type PropertyInjectorType { get; }
        IMvxPropertyInjectorOptions PropertyInjectorOptions { get; }
    }

    public class MvxIocOptions : IMvxIocOptions
    {
        public Type PropertyInjectorType { get; set; }
        public IMvxPropertyInjectorOptions PropertyInjectorOptions { get; set; } = new MvxPropertyInjectorOptions();
    }

    /// <summary>
    /// The default container: a type-to-factory map; constructors are filled from registered services.
    /// </summary>
    public class MvxSimpleIoCContainer : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, List<Action>> _waiters = new Dictionary<Type, List<Action>>();

        public static IMvxIoCProvider Initialize()
        {
            return Instance ?? new MvxSimpleIoCContainer();
        }

        private Func<object> FindResolver(Type type)
        {
            lock (_lock)
            {
                Func<object> resolver;
                return _resolvers.TryGetValue(type, out resolver) ? resolver : null;
            }
        }

        public bool CanResolve<T>() where T : class
        {
            return CanResolve(typeof(T));
        }

        public bool CanResolve(Type type)
        {
            return FindResolver(type) != null;
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            var resolver = FindResolver(type);
            if (resolver == null)
                throw new MvxIoCResolveException("Failed to resolve type {0}", type.FullName);
            return resolver();
        }

        /// <summary>
        /// Create returns whatever the registration yields, so a singleton registration hands back
        /// the shared object. MvvmCross throws when Create is used on a type registered as a
        /// singleton.
        /// </summary>
        public T Create<T>() where T : class
        {
            return Resolve<T>();
        }

        public object Create(Type type)
        {
            return Resolve(type);
        }

        /// <summary>
        /// No check is made that the type was registered as a singleton, which MvvmCross's
        /// GetSingleton requires. A factory registration gives a new object on each call here.
        /// </summary>
        public T GetSingleton<T>() where T : class
        {
            return Resolve<T>();
        }

        public object GetSingleton(Type type)
        {
            return Resolve(type);
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            object value;
            var found = TryResolve(typeof(T), out value);
            resolved = value as T;
            return found && resolved != null;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            var resolver = FindResolver(type);
            resolved = resolver == null ? null : resolver();
            return resolver != null;
        }

        private void Register(Type type, Func<object> resolver)
        {
            List<Action> waiters;
            lock (_lock)
            {
                _resolvers[type] = resolver;
                if (_waiters.TryGetValue(type, out waiters))
                    _waiters.Remove(type);
            }
            if (waiters != null)
                foreach (var action in waiters)
                    action();
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            RegisterType(typeof(TFrom), typeof(TTo));
        }

        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Register(typeof(TInterface), () => constructor());
        }

        public void RegisterType(Type t, Func<object> constructor)
        {
            Register(t, constructor);
        }

        public void RegisterType(Type tFrom, Type tTo)
        {
            Register(tFrom, () => IoCConstruct(tTo));
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            RegisterSingleton(typeof(TInterface), theObject);
        }

        public void RegisterSingleton(Type tInterface, object theObject)
        {
            Register(tInterface, () => theObject);
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            RegisterSingleton(typeof(TInterface), () => theConstructor());
        }

        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
        {
            var lazy = new Lazy<object>(theConstructor);
            Register(tInterface, () => lazy.Value);
        }

        public T IoCConstruct<T>() where T : class
        {
            return (T)IoCConstruct(typeof(T));
        }

        /// <summary>
        /// Uses the public constructor with the most parameters that can all be filled.
        /// </summary>
        public object IoCConstruct(Type type)
        {
            // No property injection follows construction, and this container reads none of the
            // option types above. MvvmCross can inject properties after construction when its
            // options name a property injector.
            var constructors = type.GetConstructors(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => p.IsOptional || CanResolve(p.ParameterType)))
                    continue;
                var args = parameters
                    .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                    .ToArray();
                try
                {
                    return constructor.Invoke(args);
                }
                catch (TargetInvocationException ex)
                {
                    throw new MvxIoCResolveException(ex.InnerException ?? ex, "Failed to construct {0}", type.Name);
                }
            }
            throw new MvxIoCResolveException("Failed to find a constructor with resolvable parameters for type {0}", type.FullName);
        }

        public void CallbackWhenRegistered<T>(Action action)
        {
            CallbackWhenRegistered(typeof(T), action);
        }

        public void CallbackWhenRegistered(Type type, Action action)
        {
            lock (_lock)
            {
                if (!_resolvers.ContainsKey(type))
                {
                    List<Action> list;
                    if (!_waiters.TryGetValue(type, out list))
                        _waiters[type] = list = new List<Action>();
                    list.Add(action);
                    return;
                }
            }
            action();
        }
    }
}
