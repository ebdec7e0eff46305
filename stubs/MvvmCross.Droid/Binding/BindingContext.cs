// Stand-in for MvvmCross (working replacement): binding contexts (data context and the bindings made in it) and the fluent binding set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }
        event EventHandler DataContextChanged;
        void RegisterBinding(object target, IMvxUpdateableBinding binding);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    /// <summary>
    /// Holds the bindings made for its views; a new data context is handed to every binding.
    /// </summary>
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<KeyValuePair<object, IMvxUpdateableBinding>> _bindings = new List<KeyValuePair<object, IMvxUpdateableBinding>>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                foreach (var binding in _bindings.ToList())
                    binding.Value.DataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            if (binding != null)
                _bindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(target, binding));
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
                binding.Value.Dispose();
            _bindings.Clear();
        }

        /// <summary>
        /// Binds the target with the descriptions against this context's data context.
        /// </summary>
        public void Bind(object target, IEnumerable<MvxBindingDescription> descriptions)
        {
            foreach (var description in descriptions)
                RegisterBinding(target, MvxFullBinding.Create(target, description, DataContext));
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget owner)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(owner);
        }
    }

    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource>
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<IMvxFluentBindingDescription> _descriptions = new List<IMvxFluentBindingDescription>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
            where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(childTarget);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            var context = _owner.BindingContext;
            foreach (var description in _descriptions)
                context.RegisterBinding(description.Target, MvxFullBinding.Create(description.Target, description.Description, context.DataContext));
            _descriptions.Clear();
        }
    }

    public interface IMvxFluentBindingDescription
    {
        object Target { get; }
        MvxBindingDescription Description { get; }
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentBindingDescription
        where TTarget : class
    {
        private readonly TTarget _target;

        public MvxFluentBindingDescription(TTarget target)
        {
            _target = target;
            // If For is never called, the target name stays empty in this stub, so the registry
            // finds no property to bind. MvvmCross instead falls back to the default binding name
            // registered for the target's view type.
            Description = new MvxBindingDescription { TargetName = string.Empty, SourcePath = string.Empty };
        }

        public object Target
        {
            get { return _target; }
        }

        public MvxBindingDescription Description { get; private set; }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            Description.TargetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            return For(MemberPath(targetProperty.Body));
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePath)
        {
            Description.SourcePath = sourcePath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            return To(MemberPath(sourceProperty.Body));
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
        {
            Description.ConverterName = converterName;
            Description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            Description.Converter = converter;
            Description.ConverterParameter = converterParameter;
            return this;
        }

        /// <summary>
        /// "A.B.C" from x => x.A.B.C (a conversion to object is looked through).
        /// </summary>
        private static string MemberPath(Expression expression)
        {
            var names = new List<string>();
            while (true)
            {
                var unary = expression as UnaryExpression;
                if (unary != null)
                {
                    expression = unary.Operand;
                    continue;
                }
                var member = expression as MemberExpression;
                if (member == null)
                    break;
                names.Insert(0, member.Member.Name);
                expression = member.Expression;
            }
            return string.Join(".", names);
        }
    }
}
