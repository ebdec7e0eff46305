/*
 * Exposes the profile DocumentType that a document view model represents.
 */
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.ViewModels.Interfaces
{
    public interface IDocumentViewModel
    {
        DocumentType DocumentType { get; }
    }
}
