/*
 * A list of validation errors that reports itself valid when empty and can join all error messages
 * into one text.
 */
namespace SolnoLor.Common.ViewModels.Validation
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Base;
    using global::SolnoLor.Entities.Validation;

    public class ErrorCollection : Collection<IErrorInfo>, IErrorCollection
    {
        public ErrorCollection(IList<IErrorInfo> result)
            : base(result)
        {
        }

        public bool IsValid => !this.Any();

        public string Format()
        {
            // Messages are joined with CRLF in collection order; an empty collection gives an
            // empty string.
            return string.Join("\r\n", from t in this select t.Message);
        }

        public void AddRange(IEnumerable<IErrorInfo> items)
        {
            foreach (var errorInfo in items)
            {
                this.Add(errorInfo);
            }
        }
    }
}
