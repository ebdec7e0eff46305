/*
 * Picks a file-type icon from an attachment URL by plain substring search. Unmatched strings,
 * non-string values and null all get the generic attachment icon.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class GetFileTypeImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string attachmentUrl)
            {
                // The checks run top to bottom and the first hit wins. A URL containing both "pdf"
                // and "png" anywhere, even outside the extension, gets the PDF icon. The search is
                // case-sensitive, so "FILE.PDF" matches none of the checks.
                if (attachmentUrl.Contains("pdf"))
                {
                    return Resource.Drawable.attached_file_42_px_pdf;
                }

                if (attachmentUrl.Contains("doc") || attachmentUrl.Contains("docx"))
                {
                    return Resource.Drawable.attached_file_42_px_docx;
                }

                if (attachmentUrl.Contains("rtf"))
                {
                    return Resource.Drawable.attached_file_42_px_rtf;
                }

                if (attachmentUrl.Contains("png"))
                {
                    return Resource.Drawable.attached_file_42_px_png;
                }

                if (attachmentUrl.Contains("jpg"))
                {
                    return Resource.Drawable.attached_file_42_px_jpg;
                }

                if (attachmentUrl.Contains("txt"))
                {
                    return Resource.Drawable.attached_file_42_px_txt;
                }

                if (attachmentUrl.Contains("xml"))
                {
                    return Resource.Drawable.attached_file_42_px_xml;
                }
            }

            // Reached for null, for non-strings and for strings that contain none of the searched
            // substrings.
            return Resource.Drawable.attached_file_42_px;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
