/*
 * Wraps a named byte array as an IFile, which can be filled from a payment ReceiptFile.
 */
using Newtonsoft.Json;
using SolnoLor.Common.Interfaces;
using SolnoLor.Entities.Extensions;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.CustomPlugins
{
    public class File : IFile
    {
        public File()
        {
        }

        /// <summary>
        /// Copies the receipt's MimeType into Mnemonic, which Mime also exposes.
        /// </summary>
        public File(SolnoLor.Entities.Payment.ReceiptFile raw)
        {
            Name = raw.Name;
            Mnemonic = raw.MimeType;
            Body = raw.Body;
        }

        public string Name { get; set; }

        /// <summary>
        /// Derived from the file name's extension through FileHelper and independent of Mnemonic,
        /// so the two can disagree. It is empty when Name has no value.
        /// </summary>
        public string ContentType
        {
            get
            {
                if (!Name.HasValue())
                {
                    return string.Empty;
                }

                return FileHelper.GetMimeType(FileHelper.FileExtensionFromFileName(Name, true));
            }
        }

        public string Mnemonic { get; set; }

        public long Length
        {
            // Reads Body directly, so it throws if Body has not been set.
            get { return Body.Length; }
        }
        public byte[] Body { get; set; }

        /// <summary>
        /// Заглушка
        /// </summary>
        public string Mime
        {
            // Mime and Mnemonic share one value, so setting either changes both.
            get { return Mnemonic; }
            set { Mnemonic = value; }
        }
    }
}
