/*
 * Pairs a reflected property with its IValidateAttribute validation.
 */
using System.Reflection;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.Validation
{
    public interface IValidationInfo
    {
        PropertyInfo Property { get; }

        IValidateAttribute Validation { get; }
    }
}
