/*
 * Validates any object into an IErrorCollection and tells whether a named property is required.
 */
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.Validation
{
    public interface IValidator
    {
        IErrorCollection Validate(object subject);

        bool IsRequired(object subject, string propertyName);
    }
}
