/*
 * Renders a PIN entry of up to four characters as a row of dot images. Each entered character
 * becomes a filled dot and each missing one a hidden dot.
 */
using Android.App;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Style;
using MvvmCross.Platform.Converters;
using System;
using Plugin.Settings.Abstractions;
using SolnoLor.Common;
using MvvmCross.Platform;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class PinCodeConverter : IMvxValueConverter
    {
        private static Drawable DrawableForChar(char c)
        {
            return Application.Context.Resources.GetDrawable(Resource.Drawable.pincode_dot_hidden);
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must not be null, since ToString is called on it directly.
            var id = value.ToString();
            // With more than four characters this goes negative, so the padding loop does nothing
            // and every character shows as a filled dot.
            var stillNeedToType = 4 - id.Length;

            var pinCode = "";
            for (int i = 0; i < id.Length; i++)
                pinCode += "*";

            for (int j = 0; j < stillNeedToType; j++)
                pinCode += "-";

            var span = new SpannableString(pinCode);
            for (int i = 0; i < span.Length(); i++)
            {
                // For "12" the text is "**--", which gives two filled dots followed by two hidden
                // ones. Each ImageSpan covers exactly one character.
                if (span.CharAt(i) == '-')
                    span.SetSpan(new ImageSpan(Application.Context, Resource.Drawable.pincode_dot_hidden, SpanAlign.Baseline), i, i + 1, SpanTypes.ExclusiveExclusive);
                else
                    span.SetSpan(new ImageSpan(Application.Context, Resource.Drawable.pincode_dot_filled, SpanAlign.Baseline), i, i + 1, SpanTypes.ExclusiveExclusive);
            }
            return span;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
