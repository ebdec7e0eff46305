using System.Collections.Generic;

namespace SolnoLor.Common.ViewModels.Validation
{
    /// <summary>
    /// The validation entries found on one type.
    /// </summary>
    public interface IValidationCollection : ICollection<IValidationInfo>
    {
    }
}
