/*
 * Maps a short social channel code to its drawable id. The three codes match exactly and
 * case-sensitively.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class SocialChannelToDrawableConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "vk":
                    return Resource.Drawable.vk;

                case "ok":
                    return Resource.Drawable.odnoklassniki;

                case "vb":
                    return Resource.Drawable.viber;
            }

            // Null, non-strings and unknown codes return the original value, so an unrecognised
            // code is bound back as its own text.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
