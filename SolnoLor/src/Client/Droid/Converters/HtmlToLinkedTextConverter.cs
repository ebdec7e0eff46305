/*
 * Turns an HTML string into styled Android text whose links use the parameter's color, or black
 * when there is no parameter. Values that are not strings pass through unchanged.
 */
using System;
using System.Globalization;
using Android.OS;
using Android.Text;
using MvvmCross.Platform.Converters;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Converters
{
    public class HtmlToLinkedTextConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string strValue)
            {
                var htmlText = strValue;

                // Any non-null parameter is converted with ToString and handed to
                // GetHtmlWebLinkStyleString as the link color.
                if (parameter != null)
                {
                    var color = parameter.ToString();
                    // From Android N (API 24) on, the one-argument FromHtml is deprecated, so the
                    // overload with FromHtmlOptions is used. ModeLegacy keeps the older block
                    // spacing.
                    return Build.VERSION.SdkInt >= BuildVersionCodes.N
                        ? Html.FromHtml(htmlText.GetHtmlWebLinkStyleString(color), FromHtmlOptions.ModeLegacy)
                        : Html.FromHtml(htmlText.GetHtmlWebLinkStyleString(color));
                }

                // With no parameter, links default to black.
                return Build.VERSION.SdkInt >= BuildVersionCodes.N
                    ? Html.FromHtml(htmlText.GetHtmlWebLinkStyleString("#000000"), FromHtmlOptions.ModeLegacy)
                    : Html.FromHtml(htmlText.GetHtmlWebLinkStyleString("#000000"));
            }

            // Values that are not strings, including null, are returned as they are.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
