// Stand-in for MvvmCross (working replacement): main thread dispatching, value event args, type and reflection helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
    }

    /// <summary>
    /// Used when no dispatcher is registered: the action runs at once on the calling thread.
    /// </summary>
    public class MvxInlineMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        public static readonly MvxInlineMainThreadDispatcher Instance = new MvxInlineMainThreadDispatcher();

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (!maskExceptions)
            {
                action();
                return true;
            }
            try
            {
                action();
            }
            catch (Exception exception)
            {
                MvxTrace.Failure("Exception masked in main thread action: {0}", exception);
            }
            return true;
        }
    }

    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}

namespace MvvmCross.Platform.Exceptions
{
    public static class MvxExceptionExtensions
    {
        public static Exception MvxWrap(this Exception exception, string messageFormat, params object[] formatArguments)
        {
            return new MvxException(exception, messageFormat, formatArguments);
        }
    }
}

namespace MvvmCross.Platform.IoC
{
    public class ServiceTypeAndImplementationTypePair
    {
        public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
        {
            ServiceTypes = serviceTypes;
            ImplementationType = implementationType;
        }

        public List<Type> ServiceTypes { get; private set; }
        public Type ImplementationType { get; private set; }
    }

    public static class MvxTypeExtensions
    {
        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
        {
            return types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));
        }

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
        {
            return types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));
        }

        /// <summary>
        /// One instance per implementation type, built through the IoC on first resolve of any of its interfaces.
        /// </summary>
        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            foreach (var pair in pairs)
            {
                var implementationType = pair.ImplementationType;
                var instance = new Lazy<object>(() => Mvx.IocConstruct(implementationType));
                foreach (var serviceType in pair.ServiceTypes)
                    Mvx.RegisterSingleton(serviceType, () => instance.Value);
            }
        }
    }
}

namespace MvvmCross.Platform
{
    /// <summary>
    /// The portable-library copy of System.Reflection.BindingFlags (same values).
    /// </summary>
    [Flags]
    public enum BindingFlags
    {
        Default = 0,
        IgnoreCase = 1,
        DeclaredOnly = 2,
        Instance = 4,
        Static = 8,
        Public = 16,
        NonPublic = 32,
        FlattenHierarchy = 64
    }

    public static class MvxReflectionExtensions
    {
        public static FieldInfo[] GetFields(this Type type, BindingFlags flags)
        {
            return type.GetFields((System.Reflection.BindingFlags)flags);
        }
    }
}

namespace MvvmCross.Platform.WeakSubscription
{
    /// <summary>
    /// Holds the namespace the callers import; they use nothing from it.
    /// </summary>
    public static class MvxWeakSubscriptionNamespace
    {
    }
}

namespace MvvmCross.Binding.ExtensionMethods
{
    public static class MvxBooleanExtensions
    {
        /// <summary>
        /// null, false, zero, an empty string or text that reads as false or zero give false.
        /// </summary>
        public static bool ConvertToBoolean(this object result)
        {
            if (result == null)
                return false;
            if (result is bool)
                return (bool)result;
            var text = result as string;
            if (text != null)
            {
                bool parsed;
                if (bool.TryParse(text.Trim(), out parsed))
                    return parsed;
                double number;
                if (double.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number))
                    return number != 0;
                return text.Length > 0;
            }
            if (result is IConvertible)
                return Convert.ToDouble(result, System.Globalization.CultureInfo.InvariantCulture) != 0;
            return true;
        }
    }

    public static class MvxEnumerableExtensions
    {
        public static int Count(this System.Collections.IEnumerable enumerable)
        {
            var collection = enumerable as System.Collections.ICollection;
            if (collection != null)
                return collection.Count;
            var count = 0;
            var enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
                count++;
            return count;
        }

        public static object ElementAt(this System.Collections.IEnumerable enumerable, int position)
        {
            var list = enumerable as System.Collections.IList;
            if (list != null)
                return list[position];
            var enumerator = enumerable.GetEnumerator();
            for (var i = 0; enumerator.MoveNext(); i++)
                if (i == position)
                    return enumerator.Current;
            throw new ArgumentOutOfRangeException(nameof(position));
        }
    }
}
