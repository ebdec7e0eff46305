/*
 * Describes one support chat message: editable text, creation and update times, sender name,
 * incoming and sent flags, an original flag and a numeric id. Its files are exposed both as raw
 * entities and as decorated view items.
 */
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Support;
using System;

namespace SolnoLor.Common.ViewModels.Interfaces
{
    public interface ISupportMessage
    {
        string Message { get; set; }

        DateTime UpdatedDate { get; }

        DateTime CreatedDate { get; }

        string SenderFullName { get; }

        bool IsIncoming { get; }

        bool IsSended { get; }

        long Id { get; }

        bool IsOriginal { get; }

        List<SolnoLor.Entities.Support.File> Files { get; }

        List<SupportFileDecor> FilesDecor { get; }
    }
}
