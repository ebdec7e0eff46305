/*
 * Picks the warning icon for a disclaimer by banner level, as an orange, gray or green variant.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Banners;

namespace SolnoLor.Client.Droid.Converters
{
    public class DisclamerImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a BanerLevel; null or any other type throws.
            var level = (BanerLevel) value;

            switch (level)
            {
                case BanerLevel.Warning:
                    return Resource.Drawable.ic_ico_warning_orange;
                case BanerLevel.Error:
                    return Resource.Drawable.ic_ico_warning_gray;
                case BanerLevel.Success:
                    return Resource.Drawable.ic_ico_warning_green;
                // Levels without their own case, such as DebtsBanner, reuse the Warning icon.
                default:
                    return Resource.Drawable.ic_ico_warning_orange;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back yields null instead of throwing.
            return null;
        }
    }
}
