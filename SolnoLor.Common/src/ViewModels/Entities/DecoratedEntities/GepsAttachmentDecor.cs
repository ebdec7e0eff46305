/*
 * Presents a GEPS message attachment for display, passing id, size and name through to the wrapped
 * GepsAttachment while keeping downloaded bytes and a downloaded flag on the wrapper itself.
 * Derived values turn the name and size into a readable size string, an image check through the
 * file's MIME type, and a document caption.
 */
using System.IO;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Geps;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class GepsAttachmentDecor : BaseDecoratedEntity<GepsAttachment>
    {
        public GepsAttachmentDecor(GepsAttachment att)
            : base(att)
        {
        }

        public long AttachmentId
        {
            get
            {
                return Entity.AttachmentId;
            }
            set
            {
                Entity.AttachmentId = (int)value;
            }
        }

        /// <summary>
        /// Data and HasBeenDownloaded live only on the wrapper, not in the entity, and raise no
        /// change notices.
        /// </summary>
        public byte[] Data { get; set; }

        public long FileSize
        {
            get { return Entity.FileSize; }
            set { Entity.FileSize = value; }
        }

        public string FileName
        {
            get { return Entity.FileName; }
            set { Entity.FileName = value; }
        }

        public bool HasBeenDownloaded { get; set; }

        public string FileSizeFriendly
        {
            get
            {
                return FileHelper.BytesToStringFrendly(FileSize);
            }
        }

        public bool IsImage
        {
            get
            {
                // The extension includes its dot, such as ".png"; a name without one yields false.
                var ext = Path.GetExtension(FileName);
                if (ext.HasValue() && FileHelper.IsImageByMime(FileHelper.GetMimeType(ext)))
                {
                    return true;
                }
                return false;
            }
        }

        public string DocumentExtensionSize
        {
            get
            {
                // Path.GetExtension keeps the leading dot, so a PDF reads as "Документ – .PDF, "
                // followed by the friendly size; "Документ" is Russian for document.
                return string.Format("Документ – {0}, {1}",
                    Path.GetExtension(FileName).ToUpper(), FileSizeFriendly);
            }
        }

        public bool HasSignature
        {
            // A null or false signature flag both give false.
            get { return Entity.Signed == true; }
        }
    }
}
