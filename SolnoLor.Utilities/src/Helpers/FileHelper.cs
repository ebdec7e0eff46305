using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SolnoLor.Utilities.Helpers
{
    /// <summary>
    /// File names, extensions and MIME types of attachments. Extensions are accepted with or
    /// without the leading dot and in any case.
    /// </summary>
    public static class FileHelper
    {
        private const string DefaultMime = "application/octet-stream";

        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "pdf", "application/pdf" },
            { "doc", "application/msword" },
            { "docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { "xls", "application/vnd.ms-excel" },
            { "xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { "odt", "application/vnd.oasis.opendocument.text" },
            { "rtf", "application/rtf" },
            { "txt", "text/plain" },
            { "csv", "text/csv" },
            { "xml", "application/xml" },
            { "html", "text/html" },
            { "zip", "application/zip" },
            { "rar", "application/x-rar-compressed" },
            { "sig", "application/pgp-signature" },
            { "p7s", "application/pkcs7-signature" },
            { "jpg", "image/jpeg" },
            { "jpeg", "image/jpeg" },
            { "png", "image/png" },
            { "gif", "image/gif" },
            { "bmp", "image/bmp" },
            { "tif", "image/tiff" },
            { "tiff", "image/tiff" },
        };

        /// <summary>
        /// MIME type of an extension; unknown or empty extensions give application/octet-stream.
        /// </summary>
        public static string GetMimeType(string extension)
        {
            string mime;
            return extension != null && MimeTypes.TryGetValue(extension.Trim().TrimStart('.'), out mime) ? mime : DefaultMime;
        }

        /// <summary>
        /// First extension known for a MIME type (e.g. "pdf" or ".pdf"); null when none is known.
        /// </summary>
        public static string GetExtensionByMime(string mime, bool withDot)
        {
            var ext = mime == null ? null : MimeTypes.FirstOrDefault(x => string.Equals(x.Value, mime.Trim(), StringComparison.OrdinalIgnoreCase)).Key;
            return ext == null ? null : withDot ? "." + ext : ext;
        }

        /// <summary>
        /// Text after the last dot of the name, e.g. "scan.PDF" gives ".PDF" (or "PDF");
        /// a name without a dot gives an empty string.
        /// </summary>
        public static string FileExtensionFromFileName(string fileName, bool withDot = true)
        {
            var index = fileName == null ? -1 : fileName.LastIndexOf('.');
            if (index < 0 || index == fileName.Length - 1)
            {
                return string.Empty;
            }
            return withDot ? fileName.Substring(index) : fileName.Substring(index + 1);
        }

        public static bool IsImageByMime(string mime)
        {
            return mime != null && mime.Trim().StartsWith("image/", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for a "type/subtype" value other than the generic octet-stream and wildcard ones.
        /// </summary>
        public static bool IsValidMime(string mime)
        {
            return mime != null && Regex.IsMatch(mime.Trim(), @"^[\w.+-]+/[\w.+-]+$") && !string.Equals(mime.Trim(), DefaultMime, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Size for display: "512 Б", "1,5 КБ", "2 МБ", "1,2 ГБ" (one decimal at most, Russian
        /// units and decimal comma).
        /// </summary>
        public static string BytesToStringFrendly(long bytes)
        {
            string[] units = { "Б", "КБ", "МБ", "ГБ", "ТБ" };
            double size = bytes;
            var unit = 0;
            while (Math.Abs(size) >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString("0.#", new System.Globalization.CultureInfo("ru-RU")) + " " + units[unit];
        }
    }
}
