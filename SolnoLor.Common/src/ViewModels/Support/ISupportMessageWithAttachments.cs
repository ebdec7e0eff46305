/*
 * Describes a support message editor that holds an observable attachment list, with add and remove
 * commands and a flag for whether any attachments exist.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.Support
{
    public interface ISupportMessageWithAttachments
    {
        ObservableCollection<BaseSupportMessageViewModel.Attachment> Attachments { get; set; }

        ICommand AddAttachmentCommand { get; }

        ICommand RemoveAttahcmentCommand { get; }

        bool HasAttachments { get; }
    }
}
