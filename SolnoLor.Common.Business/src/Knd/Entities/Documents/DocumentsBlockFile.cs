/*
 * Turns a file response into a display model for a documents block, copying its fields and adding
 * a readable size text that GetFileSize builds from the raw byte count.
 */
using SolnoLor.Entities.KND;


namespace SolnoLor.Common.Business.ViewModels.Knd.Entities.Documents
{
    public class DocumentsBlockFile
    {
        #region Properties

        public string FileName { get; set; }

        public long FileSize { get; set; }

        public string FileSizeText { get; set; }

        public bool Signed { get; set; }

        public long AttachmentId { get; set; }

        public string MimeType { get; set; }

        #endregion
        #region Methods

        /// <summary>
        /// Copies each response field as is, and derives FileSizeText from the same FileSize so the
        /// two always agree.
        /// </summary>
        public static DocumentsBlockFile FromGepsFileResponse(GepsFileResponse response)
        {
            return new DocumentsBlockFile
            {
                FileName = response.FileName,
                FileSize = response.FileSize,
                FileSizeText = GetFileSize(response.FileSize),
                Signed = response.Signed,
                AttachmentId = response.AttachmentId,
                MimeType = response.MimeType
            };
        }

        /// <summary>
        ///     Получить текстовый эквивалент размера файла.
        /// </summary>
        /// <param name="fileSize">Размер файла.</param>
        public static string GetFileSize(long fileSize)
        {
            // Unit names run in powers of 1024, so the index into this array equals the number of
            // divisions done.
            string[] sizes = {
                StringResources_Business.FileSize_byte,
                StringResources_Business.FileSize_kilobyte,
                StringResources_Business.FileSize_megabyte,
                StringResources_Business.FileSize_gigabyte,
                StringResources_Business.FileSize_terabyte
            };
            var len = fileSize;
            var order = 0;

            // Stops at the last unit, so sizes of 1024 terabytes or more stay in terabytes; zero
            // or negative sizes stay in bytes.
            while (len >= 1024 && order < sizes.Length - 1)
            {
                order++;
                // Integer division truncates, so 1536 becomes 1 after one step and the text is "1"
                // with the kilobyte unit; the "0.##" format shows no fraction.
                len = len / 1024;
            }

            return $"{len:0.##} {sizes[order]}";
        }

        #endregion
    }
}
