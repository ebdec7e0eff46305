/*
 * A collection of validation errors that reports whether it is valid, formats itself as one
 * string, and adds items in bulk.
 */
using System.Collections.Generic;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.Validation
{
    public interface IErrorCollection: ICollection<IErrorInfo>
    {
        bool IsValid { get; }

        string Format();

        void AddRange(IEnumerable<IErrorInfo> items);
    }
}
