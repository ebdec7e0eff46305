/*
 * Validates objects by reading validation attributes from their runtime properties. The property
 * and attribute pairs are cached per runtime type in a static dictionary that all instances share.
 * Validate and IsRequired both go through Initialize, which builds the pairs on the first call for
 * a type and reuses them afterwards.
 */
namespace SolnoLor.Common.ViewModels.Validation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using global::SolnoLor.Entities.Validation;

    public class Validator : IValidator
    {
        private static readonly object SyncLock = new object();

        private static readonly Dictionary<Type, IValidationCollection> ValidationCache = new Dictionary<Type, IValidationCollection>();

        public IErrorCollection Validate(object subject)
        {
            // Each attribute checks the property's current value; a null result means that rule
            // passed, so only non-null errors are kept.
            var result = from info in this.Initialize(subject)
                         select info.Validation.Validate(info.Property.Name, info.Property.GetValue(subject, null))
                         into error
                         where error != null
                         select error;

            return new ErrorCollection(result.ToList());
        }

        public bool IsRequired(object subject, string propertyName)
        {
            // Returns true when the named property carries any validation attribute at all, not
            // only a required one.
            return this.Initialize(subject).Any(v => v.Property.Name == propertyName);
        }

        public IValidationCollection Initialize(object subject)
        {
            IValidationCollection configuration;
            var type = subject.GetType();

            // The lookup, the build and the store all happen inside the lock, so two threads
            // cannot build entries for the same type at the same time.
            lock (SyncLock)
            {
                if (!ValidationCache.TryGetValue(type, out configuration))
                {
                    configuration = this.BuildCollectionFor(type);
                    ValidationCache[type] = configuration;
                }
            }

            return configuration;
        }

        private IValidationCollection BuildCollectionFor(Type type)
        {
            var collection = new ValidationCollection();

            foreach (var property in type.GetRuntimeProperties())
            {
                var annotations = property.GetCustomAttributes(true).OfType<IValidateAttribute>().ToArray();
                foreach (var validation in annotations)
                {
                    // A property with several attributes yields one pair for each attribute.
                    collection.Add(new ValidationInfo(property, validation));
                }
            }

            return collection;
        }
    }
}
