/*
 * Implements the MvvmCross IoC provider interface on top of an Autofac container supplied by the
 * caller. Every registration method builds a small ContainerBuilder and merges it into that same
 * container with Update, so registrations can be added after the container is built. Resolve,
 * Create and GetSingleton all map to a plain Autofac resolve, so lifetime depends on how the type
 * was registered, not on which method is called. IoCConstruct builds objects that need not be
 * registered, filling constructor parameters from the container and then running the optional
 * property injector.
 */
using Autofac;
using Autofac.Core;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SolnoLor.Client.Droid.IoC
{
    public class CustomAutofacMvxIocProvider : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
    {
        private readonly IContainer _container;
        private readonly IMvxIocOptions _options;
        private readonly IMvxPropertyInjector _propertyInjector;

        /// <summary>
        /// The property injector comes from a default MvxIocOptions; when one is created, it is
        /// also registered so it can itself be resolved.
        /// </summary>
        public CustomAutofacMvxIocProvider(IContainer container)
        {
            if (container == null)
                throw new ArgumentNullException("container");

            _container = container;

            _options = new MvxIocOptions();
            if (_options.PropertyInjectorType != null)
                _propertyInjector = Activator.CreateInstance(_options.PropertyInjectorType) as IMvxPropertyInjector;

            if (_propertyInjector != null)
                RegisterSingleton(typeof(IMvxPropertyInjector), _propertyInjector);
        }

        /// <summary>
        /// Reports registration only; it does not check that the type's own dependencies can be
        /// resolved.
        /// </summary>
        public bool CanResolve<T>() where T : class
        {
            return _container.IsRegistered<T>();
        }

        public bool CanResolve(Type type)
        {
            return _container.IsRegistered(type);
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        /// <summary>
        /// Autofac throws when the type is not registered; TryResolve returns false instead.
        /// </summary>
        public object Resolve(Type type)
        {
            return _container.Resolve(type);
        }

        public T Create<T>() where T : class
        {
            return Resolve<T>();
        }

        public object Create(Type type)
        {
            return Resolve(type);
        }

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
            return _container.TryResolve(out resolved);
        }

        public bool TryResolve(Type type, out object resolved)
        {
            return _container.TryResolve(type, out resolved);
        }

        /// <summary>
        /// Registered under both TFrom and TTo; with no lifetime given, Autofac builds a new TTo
        /// for each resolve.
        /// </summary>
        public void RegisterType<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<TTo>()
                .As<TFrom>()
                .AsSelf();

            builder.Update(_container);
        }

        /// <summary>
        /// Registers the delegate as the factory for TInterface, so each resolve of TInterface
        /// invokes it.
        /// </summary>
        public void RegisterType<TInterface>(Func<TInterface> constructor)
            where TInterface : class
        {
            var builder = new ContainerBuilder();
            builder.Register(cc => constructor()).As<TInterface>();
            
            builder.Update(_container); 
        }

        public void RegisterType(Type t, Func<object> constructor)
        {
            var builder = new ContainerBuilder();
            // Registers the delegate as the factory for the type t; each resolve of t
            // invokes it.
            builder.Register(cc => constructor()).As(t);
            
            builder.Update(_container); 
        }

        public void RegisterType(Type tFrom, Type tTo)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType(tTo)
                .As(tFrom)
                .AsSelf();

            builder.Update(_container);
        }

        /// <summary>
        /// The given object is returned for every resolve of TInterface or of its own concrete
        /// type.
        /// </summary>
        public void RegisterSingleton<TInterface>(TInterface theObject)
            where TInterface : class
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(theObject)
                .As<TInterface>()
                .AsSelf()
                .SingleInstance();

            builder.Update(_container);
        }

        public void RegisterSingleton(Type tInterface, object theObject)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(theObject)
                .As(tInterface)
                .AsSelf()
                .SingleInstance();
            
            builder.Update(_container);
        }

        /// <summary>
        /// The factory runs on the first resolve only; its result is returned for every later
        /// resolve.
        /// </summary>
        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor)
            where TInterface : class
        {
            var builder = new ContainerBuilder();
            builder.Register(cc => theConstructor())
                .As<TInterface>()
                .AsSelf()
                .SingleInstance();

            
            builder.Update(_container);
        }

        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
        {
            var builder = new ContainerBuilder();
            builder.Register(cc => theConstructor())
                .As(tInterface)
                .AsSelf()
                .SingleInstance();

            builder.Update(_container);
        }

        public T IoCConstruct<T>() where T : class
        {
            return (T)IoCConstruct(typeof(T));
        }

        /// <summary>
        /// Reflection's order decides which public constructor is used when there are several.
        /// Constructor exceptions are rethrown as MvxIoCResolveException; if property injection
        /// fails, the new object is disposed before the exception propagates. The result is not
        /// registered in the container.
        /// </summary>
        public virtual object IoCConstruct(Type type)
        {
            var firstConstructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault();
            if (firstConstructor == null)
                throw new MvxIoCResolveException("Failed to find constructor for type {0}", type.FullName);

            var args = GetIoCParameterValues(type, firstConstructor);

            object toReturn;
            try
            {
                toReturn = firstConstructor.Invoke(args.ToArray());
            }
            catch (TargetInvocationException ex)
            {
                throw new MvxIoCResolveException(ex, "Failed to construct {0}", type.Name);
            }

            try
            {
                InjectProperties(toReturn);
            }
            catch (Exception)
            {
                toReturn.DisposeIfDisposable();
                throw;
            }

            return toReturn;
        }

        protected virtual void InjectProperties(object toReturn)
        {
            if (_propertyInjector == null)
                return;

            _propertyInjector.Inject(toReturn, _options.PropertyInjectorOptions);
        }

        /// <summary>
        /// Each parameter is resolved from the container. An unresolvable optional parameter gets
        /// Type.Missing, so Invoke uses its default value; an unresolvable required one throws,
        /// naming the parameter and its type.
        /// </summary>
        protected virtual List<object> GetIoCParameterValues(Type type, ConstructorInfo firstConstructor)
        {
            var args = new List<object>();
            var ctorParams = firstConstructor.GetParameters();
            foreach (var ctorParam in ctorParams)
            {
                object param;
                if (!TryResolve(ctorParam.ParameterType, out param))
                {
                    if (ctorParam.IsOptional)
                        param = Type.Missing;
                    else
                    {
                        throw new MvxIoCResolveException(
                            "Failed to resolve parameter for parameter {0} of type {1} when creating {2}",
                            ctorParam.Name, ctorParam.ParameterType.Name, type.FullName);
                    }
                }

                args.Add(param);
            }

            return args;
        }

        public void CallbackWhenRegistered<T>(Action action)
        {
            CallbackWhenRegistered(typeof(T), action);
        }

        /// <summary>
        /// The handler fires for each later registration that exposes type as a TypedService, and
        /// it stays subscribed. Types registered before this call do not trigger it, and neither do
        /// keyed or named registrations, whose services are not TypedService.
        /// </summary>
        public void CallbackWhenRegistered(Type type, Action action)
        {
            _container.ComponentRegistry.Registered += (sender, args) =>
            {
                // http://stackoverflow.com/questions/8917633/autofac-handling-instanceregisteredevent-to-check-what-is-registered
                if (args.ComponentRegistration.Services.OfType<TypedService>().Any(x => x.ServiceType == type))
                {
                    action();
                }
            };
        }

        /// <summary>
        /// Adds a keyed registration of Type as IType; ResolveByKey with the same key builds a new
        /// Type on each call.
        /// </summary>
        public void RegisterByKey<IType, Type>(object key)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<Type>().Keyed<IType>(key);
            
            builder.Update(_container);
        }

        public IType ResolveByKey<IType>(object key)
        {
            return _container.ResolveKeyed<IType>(key);
        }

        /// <summary>
        /// Works like RegisterByKey but keys by a string name, read back through ResolveByName.
        /// </summary>
        public void RegisterByName<IType, Type>(string name)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<Type>().Named<IType>(name);
            
            builder.Update(_container);
        }

        public IType ResolveByName<IType>(string name)
        {
            return _container.ResolveNamed<IType>(name);
        }
    }
}
