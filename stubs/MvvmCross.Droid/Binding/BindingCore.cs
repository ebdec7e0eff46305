// Stand-in for MvvmCross (working replacement): binding modes, target bindings and their factory registry, source paths, binding descriptions and the binding engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;
using BindingFlags = System.Reflection.BindingFlags;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        protected object Target { get; private set; }

        public virtual Type TargetType
        {
            get { return typeof(object); }
        }

        public virtual MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        protected virtual void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>
    /// Converts the value to TargetType, then SetValueImpl; changes the target raises while being set are not sent back.
    /// </summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        private bool _isUpdatingTarget;

        protected MvxConvertingTargetBinding(object target)
            : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null)
                return;
            _isUpdatingTarget = true;
            try
            {
                SetValueImpl(target, MakeSafeValue(value));
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        protected override void FireValueChanged(object newValue)
        {
            if (_isUpdatingTarget)
                return;
            base.FireValueChanged(newValue);
        }

        protected virtual object MakeSafeValue(object value)
        {
            return MvxValueConversion.MakeSafeValue(value, TargetType);
        }

        protected abstract void SetValueImpl(object target, object value);
    }

    /// <summary>
    /// A target property set through reflection (used for any public settable property of the view).
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo)
            : base(target)
        {
            TargetPropertyInfo = targetPropertyInfo;
        }

        protected PropertyInfo TargetPropertyInfo { get; private set; }

        public override Type TargetType
        {
            get { return TargetPropertyInfo.PropertyType; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            TargetPropertyInfo.SetValue(target, value);
        }
    }

    /// <summary>
    /// An ICommand bound to an event of the target: the event executes the command (if it can execute).
    /// </summary>
    public class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _event;
        private readonly Delegate _handler;
        private System.Windows.Input.ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo targetEvent)
            : base(target)
        {
            _event = targetEvent;
            var invoke = targetEvent.EventHandlerType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => System.Linq.Expressions.Expression.Parameter(p.ParameterType)).ToArray();
            var call = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(this), GetType().GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic));
            _handler = System.Linq.Expressions.Expression.Lambda(targetEvent.EventHandlerType, call, parameters).Compile();
            _event.AddEventHandler(target, _handler);
        }

        public override Type TargetType
        {
            get { return typeof(System.Windows.Input.ICommand); }
        }

        public override void SetValue(object value)
        {
            _command = value as System.Windows.Input.ICommand;
        }

        private void OnEvent()
        {
            if (_command != null && _command.CanExecute(null))
                _command.Execute(null);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Target != null)
                _event.RemoveEventHandler(Target, _handler);
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxPluginTargetBindingFactory
    {
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory
        where TTarget : class
    {
        private readonly string _targetName;
        private readonly Func<TTarget, IMvxTargetBinding> _creator;

        public MvxCustomBindingFactory(string targetName, Func<TTarget, IMvxTargetBinding> creator)
        {
            _targetName = targetName;
            _creator = creator;
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            var typed = target as TTarget;
            if (typed == null || targetName != _targetName)
                return false;
            binding = _creator(typed);
            return binding != null;
        }
    }

    /// <summary>
    /// Makes bindingType with (target, PropertyInfo) or (target) for targetName on targetType.
    /// </summary>
    public class MvxSimplePropertyInfoTargetBindingFactory : IMvxPluginTargetBindingFactory
    {
        private readonly Type _bindingType;
        private readonly Type _targetType;
        private readonly string _targetName;

        public MvxSimplePropertyInfoTargetBindingFactory(Type bindingType, Type targetType, string targetName)
        {
            _bindingType = bindingType;
            _targetType = targetType;
            _targetName = targetName;
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            if (target == null || targetName != _targetName || !_targetType.IsInstanceOfType(target))
                return false;
            var property = target.GetType().GetProperty(_targetName, BindingFlags.Instance | BindingFlags.Public);
            var withProperty = _bindingType.GetConstructor(new[] { typeof(object), typeof(PropertyInfo) });
            binding = withProperty != null
                ? (IMvxTargetBinding)withProperty.Invoke(new object[] { target, property })
                : (IMvxTargetBinding)Activator.CreateInstance(_bindingType, target);
            return true;
        }
    }

    /// <summary>
    /// The last registered factory that takes the target and name wins; then the default (platform) factories,
    /// then a public property of that name, then an event of that name (for commands).
    /// </summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<IMvxPluginTargetBindingFactory> _factories = new List<IMvxPluginTargetBindingFactory>();

        public void RegisterFactory(IMvxPluginTargetBindingFactory factory)
        {
            _factories.Add(factory);
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            if (target == null)
                return false;
            for (var i = _factories.Count - 1; i >= 0; i--)
            {
                if (_factories[i].TryCreateBinding(target, targetName, out binding))
                    return true;
            }
            PropertyInfo property = null;
            for (var type = target.GetType(); type != null && property == null; type = type.BaseType)
                property = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.Name == targetName && p.GetIndexParameters().Length == 0);
            if (property != null && property.CanWrite)
            {
                binding = new MvxPropertyInfoTargetBinding(target, property);
                return true;
            }
            var targetEvent = target.GetType().GetEvent(targetName, BindingFlags.Instance | BindingFlags.Public);
            if (targetEvent != null)
            {
                binding = new MvxEventCommandTargetBinding(target, targetEvent);
                return true;
            }
            return false;
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        public static void RegisterCustomBindingFactory<TView>(this IMvxTargetBindingFactoryRegistry registry,
            string customName, Func<TView, IMvxTargetBinding> creator)
            where TView : class
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<TView>(customName, creator));
        }

        public static void RegisterPropertyInfoBindingFactory(this IMvxTargetBindingFactoryRegistry registry,
            Type bindingType, Type targetType, string targetName)
        {
            registry.RegisterFactory(new MvxSimplePropertyInfoTargetBindingFactory(bindingType, targetType, targetName));
        }
    }
}

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// Value conversion towards a binding's target or source type.
    /// </summary>
    public static class MvxValueConversion
    {
        public static object MakeSafeValue(object value, Type type)
        {
            if (type == null || type == typeof(object))
                return value;
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (underlying == typeof(string))
                    return Convert.ToString(value, CultureInfo.CurrentCulture);
                if (underlying.IsEnum)
                    return value is string ? Enum.Parse(underlying, (string)value, true) : Enum.ToObject(underlying, value);
                if (underlying == typeof(bool) && !(value is IConvertible && !(value is string)))
                    return MvvmCross.Binding.ExtensionMethods.MvxBooleanExtensions.ConvertToBoolean(value);
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                    return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
            }
            catch (Exception exception)
            {
                MvxTrace.Warning("Cannot convert {0} to {1}: {2}", value, type.Name, exception.Message);
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            return value;
        }
    }

    /// <summary>
    /// One "Target Source, Converter=…, ConverterParameter=…, FallbackValue=…, Mode=…" clause.
    /// </summary>
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public string ConverterName { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object FallbackValue { get; set; }
        public bool HasFallbackValue { get; set; }
        public MvxBindingMode Mode { get; set; }

        /// <summary>
        /// "CommandParameter=…": a quoted, numeric or boolean literal, or else a source path read when the command runs.
        /// </summary>
        public object CommandParameter { get; set; }
        public string CommandParameterPath { get; set; }
        public bool HasCommandParameter { get; set; }

        /// <summary>
        /// Parses "Text Name; Click SaveCommand; Visibility IsBusy, Converter=Visibility, ConverterParameter='invert'"
        /// (the source may also be written Converter(Path[, parameter])).
        /// </summary>
        public static IList<MvxBindingDescription> Parse(string text)
        {
            var result = new List<MvxBindingDescription>();
            if (string.IsNullOrWhiteSpace(text))
                return result;
            foreach (var clause in Split(text, ';'))
            {
                var trimmed = clause.Trim();
                if (trimmed.Length == 0)
                    continue;
                var parts = Split(trimmed, ',');
                var head = parts[0].Trim();
                var space = head.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
                var description = new MvxBindingDescription
                {
                    TargetName = space < 0 ? head : head.Substring(0, space),
                    SourcePath = space < 0 ? string.Empty : head.Substring(space + 1).Trim()
                };
                description.ReadFunctionSource();
                for (var i = 1; i < parts.Count; i++)
                {
                    var pair = parts[i];
                    var equals = pair.IndexOf('=');
                    if (equals < 0)
                        continue;
                    var key = pair.Substring(0, equals).Trim();
                    var value = ReadLiteral(pair.Substring(equals + 1).Trim());
                    switch (key)
                    {
                        case "Converter":
                            description.ConverterName = value as string;
                            break;
                        case "ConverterParameter":
                            description.ConverterParameter = value;
                            break;
                        case "FallbackValue":
                            description.FallbackValue = value;
                            description.HasFallbackValue = true;
                            break;
                        case "Mode":
                            description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), (string)value, true);
                            break;
                        case "Path":
                            description.SourcePath = value as string;
                            break;
                        case "CommandParameter":
                            var raw = pair.Substring(equals + 1).Trim();
                            description.HasCommandParameter = true;
                            if (value is string && raw == (string)value)
                                description.CommandParameterPath = raw;
                            else
                                description.CommandParameter = value;
                            break;
                    }
                }
                result.Add(description);
            }
            return result;
        }

        private void ReadFunctionSource()
        {
            var open = SourcePath.IndexOf('(');
            if (open <= 0 || !SourcePath.EndsWith(")", StringComparison.Ordinal))
                return;
            var arguments = Split(SourcePath.Substring(open + 1, SourcePath.Length - open - 2), ',');
            ConverterName = SourcePath.Substring(0, open).Trim();
            SourcePath = arguments.Count > 0 ? arguments[0].Trim() : string.Empty;
            if (arguments.Count > 1)
                ConverterParameter = ReadLiteral(arguments[1].Trim());
        }

        private static object ReadLiteral(string text)
        {
            if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[text.Length - 1] == text[0])
                return text.Substring(1, text.Length - 2);
            if (text == "true" || text == "false")
                return text == "true";
            if (text == "null")
                return null;
            long integer;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
                return integer >= int.MinValue && integer <= int.MaxValue ? (object)(int)integer : integer;
            double number;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            return text;
        }

        /// <summary>
        /// Splits at the separator outside quotes, brackets and parentheses.
        /// </summary>
        private static IList<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            var depth = 0;
            char quote = '\0';
            foreach (var c in text)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '(' || c == '[')
                    depth++;
                else if (c == ')' || c == ']')
                    depth--;
                else if (c == separator && depth == 0)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            parts.Add(current.ToString());
            return parts;
        }
    }

    /// <summary>
    /// Follows a source path ("A.B[0].C", "" or "." for the data context itself) through INotifyPropertyChanged
    /// and INotifyCollectionChanged, and writes the last step back for two-way bindings.
    /// </summary>
    public class MvxSourcePathObserver : IDisposable
    {
        private readonly List<string> _steps;
        private readonly List<Action> _unsubscribe = new List<Action>();
        private object _root;

        public MvxSourcePathObserver(string path)
        {
            _steps = SplitPath(path ?? string.Empty);
        }

        public event EventHandler Changed;

        public object Root
        {
            get { return _root; }
            set
            {
                _root = value;
                Subscribe();
            }
        }

        private static List<string> SplitPath(string path)
        {
            var steps = new List<string>();
            var current = new StringBuilder();
            foreach (var c in path.Trim())
            {
                if (c == '.' || c == '[')
                {
                    if (current.Length > 0)
                        steps.Add(current.ToString());
                    current.Clear();
                    if (c == '[')
                        current.Append('[');
                }
                else if (c == ']')
                {
                    steps.Add(current.ToString());
                    current.Clear();
                }
                else if (!char.IsWhiteSpace(c))
                    current.Append(c);
            }
            if (current.Length > 0)
                steps.Add(current.ToString());
            return steps;
        }

        /// <summary>
        /// The value at the end of the path; false when a step can't be resolved (null on the way, unknown member).
        /// </summary>
        public bool TryGetValue(out object value)
        {
            value = _root;
            foreach (var step in _steps)
            {
                if (value == null || !TryStep(value, step, out value))
                {
                    value = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The first step whose member the object on the way lacks ("Name on Type"), or null when the path resolves or stops at a null.
        /// </summary>
        public string MissingStep()
        {
            var value = _root;
            foreach (var step in _steps)
            {
                if (value == null)
                    return null;
                object next;
                if (!TryStep(value, step, out next))
                    return step.StartsWith("[", StringComparison.Ordinal) ? null : step + " on " + value.GetType().Name;
                value = next;
            }
            return null;
        }

        public Type GetLastStepType()
        {
            object parent;
            if (_steps.Count == 0 || !TryGetParent(out parent) || parent == null)
                return typeof(object);
            var property = FindProperty(parent.GetType(), _steps[_steps.Count - 1]);
            return property != null ? property.PropertyType : typeof(object);
        }

        public void SetValue(object value)
        {
            object parent;
            if (_steps.Count == 0 || !TryGetParent(out parent) || parent == null)
                return;
            var step = _steps[_steps.Count - 1];
            if (step.StartsWith("[", StringComparison.Ordinal))
            {
                var key = step.Substring(1);
                var list = parent as IList;
                int index;
                if (list != null && int.TryParse(key, out index))
                    list[index] = value;
                else if (parent is IDictionary)
                    ((IDictionary)parent)[key] = value;
                return;
            }
            var property = FindProperty(parent.GetType(), step);
            if (property == null || !property.CanWrite)
                return;
            property.SetValue(parent, MvxValueConversion.MakeSafeValue(value, property.PropertyType));
        }

        private bool TryGetParent(out object parent)
        {
            parent = _root;
            for (var i = 0; i < _steps.Count - 1; i++)
            {
                if (parent == null || !TryStep(parent, _steps[i], out parent))
                    return false;
            }
            return true;
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            try
            {
                return type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            }
            catch (AmbiguousMatchException)
            {
                return type.GetProperties(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
            }
        }

        private static bool TryStep(object source, string step, out object value)
        {
            value = null;
            if (step.StartsWith("[", StringComparison.Ordinal))
            {
                var key = step.Substring(1).Trim('\'', '"');
                int index;
                var list = source as IList;
                if (list != null && int.TryParse(key, out index))
                {
                    if (index < 0 || index >= list.Count)
                        return false;
                    value = list[index];
                    return true;
                }
                var dictionary = source as IDictionary;
                if (dictionary != null)
                {
                    if (!dictionary.Contains(key))
                        return false;
                    value = dictionary[key];
                    return true;
                }
                var enumerable = source as IEnumerable;
                if (enumerable != null && int.TryParse(key, out index))
                {
                    var item = enumerable.Cast<object>().Skip(index).Take(1).ToList();
                    value = item.FirstOrDefault();
                    return item.Count == 1;
                }
                return false;
            }
            var property = FindProperty(source.GetType(), step);
            if (property == null || property.GetIndexParameters().Length > 0)
            {
                var field = source.GetType().GetField(step, BindingFlags.Instance | BindingFlags.Public);
                if (field == null)
                    return false;
                value = field.GetValue(source);
                return true;
            }
            try
            {
                value = property.GetValue(source);
            }
            catch (TargetInvocationException)
            {
                // As MvvmCross does, a getter that throws leaves the target unset (a binding warning).
                return false;
            }
            return true;
        }

        private void Subscribe()
        {
            Unsubscribe();
            var current = _root;
            for (var i = 0; i < _steps.Count && current != null; i++)
            {
                var step = _steps[i];
                var notify = current as INotifyPropertyChanged;
                if (notify != null && !step.StartsWith("[", StringComparison.Ordinal))
                {
                    PropertyChangedEventHandler handler = (sender, args) =>
                    {
                        if (string.IsNullOrEmpty(args.PropertyName) || args.PropertyName == step)
                            OnChanged();
                    };
                    notify.PropertyChanged += handler;
                    _unsubscribe.Add(() => notify.PropertyChanged -= handler);
                }
                var collection = current as INotifyCollectionChanged;
                if (collection != null && step.StartsWith("[", StringComparison.Ordinal))
                {
                    NotifyCollectionChangedEventHandler handler = (sender, args) => OnChanged();
                    collection.CollectionChanged += handler;
                    _unsubscribe.Add(() => collection.CollectionChanged -= handler);
                }
                object next;
                if (!TryStep(current, step, out next))
                    break;
                current = next;
            }
        }

        private void OnChanged()
        {
            Subscribe();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void Unsubscribe()
        {
            foreach (var action in _unsubscribe)
                action();
            _unsubscribe.Clear();
        }

        public void Dispose()
        {
            Unsubscribe();
            Changed = null;
        }
    }

    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { get; set; }
    }

    /// <summary>
    /// One target property bound to one source path, with converter, fallback and mode.
    /// Source changes from other threads reach the target through the UI queue.
    /// </summary>
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _targetBinding;
        private readonly MvxSourcePathObserver _source;
        private readonly MvxBindingMode _mode;
        private readonly IMvxValueConverter _converter;
        private object _dataContext;
        private bool _updatingSource;
        private readonly object _target;
        private bool _warnedSource;

        private MvxFullBinding(object target, MvxBindingDescription description, IMvxTargetBinding targetBinding)
        {
            _target = target;
            _description = description;
            _targetBinding = targetBinding;
            _mode = description.Mode == MvxBindingMode.Default ? targetBinding.DefaultMode : description.Mode;
            if (_mode == MvxBindingMode.Default)
                _mode = MvxBindingMode.OneWay;
            _converter = description.Converter ?? MvxBindingSingletons.FindConverter(description.ConverterName);
            if (_converter == null && !string.IsNullOrEmpty(description.ConverterName))
                MvxTrace.Warning("Value converter {0} not found for {1} on {2}", description.ConverterName, description.TargetName, MvxBindingSingletons.Describe(target));
            _source = new MvxSourcePathObserver(description.SourcePath);
            if (_mode != MvxBindingMode.OneTime && _mode != MvxBindingMode.OneWayToSource)
                _source.Changed += (sender, args) => UpdateTarget();
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _targetBinding.ValueChanged += OnTargetValueChanged;
                _targetBinding.SubscribeToEvents();
            }
        }

        /// <summary>
        /// Null (with a trace) when no target binding can be made for the target and name.
        /// </summary>
        public static MvxFullBinding Create(object target, MvxBindingDescription description, object dataContext)
        {
            IMvxTargetBinding targetBinding;
            if (!MvxBindingSingletons.TargetRegistry.TryCreateBinding(target, description.TargetName, out targetBinding))
            {
                MvxTrace.Warning("Failed to create target binding for {0} on {1} (source {2})", description.TargetName, MvxBindingSingletons.Describe(target), description.SourcePath);
                return null;
            }
            var binding = new MvxFullBinding(target, description, targetBinding);
            binding.DataContext = dataContext;
            return binding;
        }

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                _dataContext = value;
                _source.Root = value;
                if (_mode != MvxBindingMode.OneWayToSource)
                    UpdateTarget();
            }
        }

        private void UpdateTarget()
        {
            if (_updatingSource)
                return;
            object value;
            if (!_source.TryGetValue(out value))
            {
                var missing = _source.MissingStep();
                if (missing != null && !_warnedSource)
                {
                    _warnedSource = true;
                    MvxTrace.Warning("Unable to bind: source property {0} not found (binding {1} on {2})", missing, _description.TargetName, MvxBindingSingletons.Describe(_target));
                }
                if (!_description.HasFallbackValue)
                    return;
                value = _description.FallbackValue;
            }
            else if (_converter != null)
            {
                try
                {
                    value = _converter.Convert(value, _targetBinding.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception exception)
                {
                    MvxTrace.Warning("Converter {0} failed for {1} on {2}: {3}", _converter.GetType().Name, _description.TargetName, MvxBindingSingletons.Describe(_target), exception.Message);
                    if (!_description.HasFallbackValue)
                        return;
                    value = _description.FallbackValue;
                }
            }
            if (_description.HasCommandParameter && value is System.Windows.Input.ICommand)
                value = new MvxParameterCommand((System.Windows.Input.ICommand)value, CommandParameterValue);
            MvxBindingSingletons.RunOnUiThread(() =>
            {
                try
                {
                    _targetBinding.SetValue(value);
                }
                catch (Exception exception)
                {
                    MvxTrace.Failure("Problem setting {0} on {1}: {2}", _description.TargetName, MvxBindingSingletons.Describe(_target), exception);
                }
            });
        }

        /// <summary>
        /// The literal, else the value at the parameter's source path, else the path's text itself.
        /// </summary>
        private object CommandParameterValue()
        {
            if (_description.CommandParameterPath == null)
                return _description.CommandParameter;
            var observer = new MvxSourcePathObserver(_description.CommandParameterPath);
            try
            {
                observer.Root = _dataContext;
                object value;
                return observer.TryGetValue(out value) ? value : _description.CommandParameterPath;
            }
            finally
            {
                observer.Dispose();
            }
        }

        /// <summary>
        /// The bound command run with the binding's CommandParameter instead of the event's null.
        /// </summary>
        private class MvxParameterCommand : System.Windows.Input.ICommand
        {
            private readonly System.Windows.Input.ICommand _command;
            private readonly Func<object> _parameter;

            public MvxParameterCommand(System.Windows.Input.ICommand command, Func<object> parameter)
            {
                _command = command;
                _parameter = parameter;
            }

            public event EventHandler CanExecuteChanged
            {
                add { _command.CanExecuteChanged += value; }
                remove { _command.CanExecuteChanged -= value; }
            }

            public bool CanExecute(object parameter)
            {
                return _command.CanExecute(_parameter());
            }

            public void Execute(object parameter)
            {
                _command.Execute(_parameter());
            }
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs args)
        {
            var value = args.Value;
            if (_converter != null)
            {
                try
                {
                    value = _converter.ConvertBack(value, _source.GetLastStepType(), _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception exception)
                {
                    MvxTrace.Warning("Converter {0} does not convert back for {1} on {2}: {3}", _converter.GetType().Name, _description.TargetName, MvxBindingSingletons.Describe(_target), exception.Message);
                    return;
                }
            }
            _updatingSource = true;
            try
            {
                _source.SetValue(value);
            }
            finally
            {
                _updatingSource = false;
            }
        }

        public void Dispose()
        {
            _source.Dispose();
            _targetBinding.ValueChanged -= OnTargetValueChanged;
            _targetBinding.Dispose();
        }
    }

    /// <summary>
    /// The registries the bindings use: those in the IoC (the setup registers them), else defaults.
    /// </summary>
    public static class MvxBindingSingletons
    {
        private static IMvxTargetBindingFactoryRegistry _defaultRegistry;

        /// <summary>
        /// Platform hook: how to run an action on the UI thread (the Android layer sets it).
        /// </summary>
        public static Action<Action> UiThreadRunner { get; set; }

        public static IMvxTargetBindingFactoryRegistry TargetRegistry
        {
            get
            {
                IMvxTargetBindingFactoryRegistry registry;
                if (Mvx.TryResolve(out registry))
                    return registry;
                return _defaultRegistry ?? (_defaultRegistry = new MvxTargetBindingFactoryRegistry());
            }
        }

        /// <summary>
        /// By name as registered, else by the name without its "ValueConverter"/"Converter" ending.
        /// </summary>
        public static IMvxValueConverter FindConverter(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            IMvxValueConverterLookup lookup;
            if (!Mvx.TryResolve(out lookup))
                return null;
            var converter = lookup.Find(name);
            foreach (var ending in new[] { "ValueConverter", "Converter" })
            {
                if (converter == null && name.EndsWith(ending, StringComparison.Ordinal))
                    converter = lookup.Find(name.Substring(0, name.Length - ending.Length));
            }
            return converter;
        }

        /// <summary>
        /// A view as the log names it: its type and id name.
        /// </summary>
        public static string Describe(object target)
        {
            var view = target as Android.Views.View;
            var name = view == null || view.Id == 0 || view.Id == -1 ? null : Android.Content.Res.Resources.GetResourceName("Id", view.Id);
            return target == null ? "null" : target.GetType().Name + (name == null ? string.Empty : " #" + name);
        }

        public static void RunOnUiThread(Action action)
        {
            if (UiThreadRunner != null)
                UiThreadRunner(action);
            else
                action();
        }
    }
}
