// Stand-in for MvvmCross (working replacement): application, app start, view model locator and loader, Init parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BindingFlags = System.Reflection.BindingFlags;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public interface IMvxViewModelLocator
    {
        IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState);
    }

    public interface IMvxViewModelLocatorCollection
    {
        IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request);
    }

    public interface IMvxApplication : IMvxViewModelLocatorCollection
    {
        void Initialize();
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    public interface IMvxViewModelByNameLookup
    {
        bool TryLookupByName(string name, out Type viewModelType);
    }

    public abstract class MvxApplication : IMvxApplication
    {
        private IMvxViewModelLocator _defaultLocator;

        public virtual void Initialize()
        {
        }

        public IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request)
        {
            return _defaultLocator ?? (_defaultLocator = CreateDefaultViewModelLocator());
        }

        protected virtual IMvxViewModelLocator CreateDefaultViewModelLocator()
        {
            return new MvxDefaultViewModelLocator();
        }

        protected void RegisterAppStart(IMvxAppStart appStart)
        {
            Mvx.RegisterSingleton(appStart);
        }

        /// <summary>
        /// Concrete classes with a public constructor from the assemblies of this application class
        /// and of its base classes (an app derived in another assembly keeps its base's types).
        /// </summary>
        protected virtual IEnumerable<Type> CreatableTypes()
        {
            // MvvmCross's own CreatableTypes scans only the assembly of the application's runtime
            // type, while this stub also takes in the assemblies of every base class up to
            // MvxApplication.
            return ApplicationAssemblies().SelectMany(CreatableTypes);
        }

        protected virtual IEnumerable<Type> CreatableTypes(Assembly assembly)
        {
            // Assembly.GetTypes throws ReflectionTypeLoadException if any type in the assembly
            // fails to load, whereas MvvmCross gathers types through a helper that skips the types
            // it cannot load.
            return assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters)
                .Where(t => t.GetConstructors(BindingFlags.Instance | BindingFlags.Public).Any());
        }

        public IEnumerable<Assembly> ApplicationAssemblies()
        {
            var assemblies = new List<Assembly>();
            for (var type = GetType(); type != null && type != typeof(MvxApplication); type = type.BaseType)
            {
                if (!assemblies.Contains(type.Assembly))
                    assemblies.Add(type.Assembly);
            }
            return assemblies;
        }
    }

    public class MvxDefaultViewModelLocator : IMvxViewModelLocator
    {
        public virtual IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            IMvxViewModel viewModel;
            try
            {
                viewModel = (IMvxViewModel)Mvx.IocConstruct(viewModelType);
            }
            catch (Exception exception)
            {
                throw exception.MvxWrap("Failed to construct and initialize ViewModel for type {0}", viewModelType.Name);
            }
            RunViewModelLifecycle(viewModel, parameterValues, savedState);
            return viewModel;
        }

        /// <summary>
        /// Init (the bundle, then every public Init method with its parameters filled by name), the saved state, then Start.
        /// </summary>
        protected void RunViewModelLifecycle(IMvxViewModel viewModel, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            try
            {
                var parameters = parameterValues ?? new MvxBundle();
                MvxParameterValues.CallBundleMethods(viewModel, "Init", parameters);
                viewModel.Init(parameters);
                if (savedState != null)
                {
                    MvxParameterValues.CallBundleMethods(viewModel, "ReloadState", savedState);
                    viewModel.ReloadState(savedState);
                }
                viewModel.Start();
            }
            catch (Exception exception)
            {
                throw exception.MvxWrap("Problem running viewModel lifecycle of type {0}", viewModel.GetType().Name);
            }
        }
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            var instanceRequest = request as MvxViewModelInstanceRequest;
            if (instanceRequest != null)
                return instanceRequest.ViewModelInstance;

            var locator = Mvx.Resolve<IMvxViewModelLocatorCollection>().FindViewModelLocator(request);
            return locator.Load(request.ViewModelType, new MvxBundle(request.ParameterValues), savedState);
        }
    }

    public class MvxViewModelByNameLookup : IMvxViewModelByNameLookup
    {
        private readonly Dictionary<string, Type> _byShortName = new Dictionary<string, Type>();
        private readonly Dictionary<string, Type> _byFullName = new Dictionary<string, Type>();

        public void AddAll(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes()
                .Where(t => !t.IsAbstract && !t.IsInterface && typeof(IMvxViewModel).IsAssignableFrom(t)))
            {
                _byShortName[type.Name] = type;
                _byFullName[type.FullName] = type;
            }
        }

        public bool TryLookupByName(string name, out Type viewModelType)
        {
            return _byShortName.TryGetValue(name, out viewModelType)
                   || _byFullName.TryGetValue(name, out viewModelType);
        }
    }

    /// <summary>
    /// Navigation parameters: values to strings on the way out, strings to Init parameters on the way in.
    /// </summary>
    internal static class MvxParameterValues
    {
        public static IDictionary<string, string> ToSimplePropertyDictionary(object input)
        {
            var result = new Dictionary<string, string>();
            if (input == null)
                return result;
            var bundle = input as IMvxBundle;
            if (bundle != null)
                return new Dictionary<string, string>(bundle.Data);
            var strings = input as IDictionary<string, string>;
            if (strings != null)
                return new Dictionary<string, string>(strings);
            var objects = input as IDictionary<string, object>;
            if (objects != null)
            {
                foreach (var pair in objects.Where(p => p.Value != null))
                    result[pair.Key] = ToText(pair.Value);
                return result;
            }

            var type = input.GetType();
            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                AddValue(result, property.Name, property.PropertyType, property.GetValue(input));
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                AddValue(result, field.Name, field.FieldType, field.GetValue(input));
            return result;
        }

        private static void AddValue(IDictionary<string, string> result, string name, Type type, object value)
        {
            if (value == null)
                return;
            if (!IsSimple(value.GetType()))
            {
                MvxTrace.Warning("Skipping navigation parameter {0}: type {1} is not a simple value", name, type.Name);
                return;
            }
            result[name] = ToText(value);
        }

        private static string ToText(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            if (value is DateTimeOffset)
                return ((DateTimeOffset)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(Guid)
                   || type == typeof(TimeSpan);
        }

        public static object Parse(string text, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
                return string.IsNullOrEmpty(text) ? null : Parse(text, underlying);
            if (type == typeof(string))
                return text;
            if (text == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(Guid))
                return Guid.Parse(text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(DateTimeOffset))
                return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static bool TryFind(IDictionary<string, string> data, string name, out string value)
        {
            if (data.TryGetValue(name, out value))
                return true;
            var key = data.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            value = key == null ? null : data[key];
            return key != null;
        }

        private static object ReadValue(IDictionary<string, string> data, string name, Type type, object fallback)
        {
            string text;
            if (!TryFind(data, name, out text))
                return fallback;
            try
            {
                return Parse(text, type);
            }
            catch (Exception exception)
            {
                MvxTrace.Warning("Failed to read navigation parameter {0} as {1}: {2}", name, type.Name, exception.Message);
                return fallback;
            }
        }

        private static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Creates a parameter object and fills its public writable properties and fields by name.
        /// </summary>
        public static object ReadAs(Type type, IDictionary<string, string> data)
        {
            // When the type has no parameterless constructor, this stub builds the object without
            // running any constructor or field initializer, so only the matched members get
            // values. MvvmCross calls Activator.CreateInstance here, which throws for such a type.
            var instance = type.GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(type)
                : RuntimeHelpers.GetUninitializedObject(type);
            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType)))
            {
                string text;
                if (TryFind(data, property.Name, out text))
                    property.SetValue(instance, ReadValue(data, property.Name, property.PropertyType, property.GetValue(instance)));
            }
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => !f.IsInitOnly && IsSimple(f.FieldType)))
            {
                string text;
                if (TryFind(data, field.Name, out text))
                    field.SetValue(instance, ReadValue(data, field.Name, field.FieldType, field.GetValue(instance)));
            }
            return instance;
        }

        public static void CallBundleMethods(object target, string methodName, IMvxBundle bundle)
        {
            var methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.Name == methodName && !m.IsGenericMethodDefinition);
            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                object[] args;
                if (parameters.Length == 1 && typeof(IMvxBundle).IsAssignableFrom(parameters[0].ParameterType))
                    args = new object[] { bundle };
                else if (parameters.Length == 1 && !IsSimple(parameters[0].ParameterType))
                    args = new[] { ReadAs(parameters[0].ParameterType, bundle.Data) };
                else
                    args = parameters
                        .Select(p => ReadValue(bundle.Data, p.Name, p.ParameterType,
                            p.HasDefaultValue ? p.DefaultValue : DefaultOf(p.ParameterType)))
                        .ToArray();
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException exception)
                {
                    throw exception.InnerException.MvxWrap("Problem calling {0} on {1}", methodName, target.GetType().Name);
                }
            }
        }
    }
}
