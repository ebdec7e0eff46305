using System;
using System.Globalization;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Color;

namespace SolnoLor.Client.Droid.Converters
{
    /// <summary>
    /// One-way colour for the submit button: light grey when submitting is not allowed, blue when
    /// it is.
    /// </summary>
    public class CanSubmitToButtonDrawableConverter : MvxColorValueConverter
    {
        protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws on null or on a non-bool value.
            if (!(bool)value)
            {
                return new MvxColor(242, 247, 247);
            }

            return new MvxColor(0, 101, 177);
        }

        public new object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Base method not supposed to be used due to the converter is a one-way one
            return base.ConvertBack(value, targetType, parameter, culture);
        }
    }
}
