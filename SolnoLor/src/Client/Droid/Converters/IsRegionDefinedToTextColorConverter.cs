/*
 * Colors text blue-toned when a region is defined and dark gray otherwise.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace SolnoLor.Client.Droid.Converters
{
    public class IsRegionDefinedToTextColorConverter : MvxColorValueConverter
    {
        protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the value is null or not a bool.
            bool isRegionDefined = (bool) value;

            return isRegionDefined ? new MvxColor(0, 101, 177) : new MvxColor(51, 56, 64);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
