/*
 * Pairs a reflected property with one validation attribute placed on it, and defines the
 * collection type that holds these pairs for a type.
 */
namespace SolnoLor.Common.ViewModels.Validation
{
    using System.Collections.ObjectModel;
    using System.Reflection;

    using global::SolnoLor.Entities.Validation;

    public class ValidationInfo : IValidationInfo
    {
        public ValidationInfo(PropertyInfo property, IValidateAttribute validation)
        {
            this.Property = property;
            this.Validation = validation;
        }

        public PropertyInfo Property { get; private set; }

        public IValidateAttribute Validation { get; private set; }

        public override string ToString()
        {
            // Used for diagnostics; the attribute part of the text comes from the attribute's own
            // ToString.
            return $"Validating {this.Property.Name} with {this.Validation}";
        }
    }

    public class ValidationCollection : Collection<IValidationInfo>, IValidationCollection
    {
    }
}
