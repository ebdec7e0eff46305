/*
 * Picks a drawable resource id for a FormHintType. Gibdd and MoscowSmartHouse have their own
 * images, and every other hint type shares a default. Any value that is not a FormHintType,
 * including null, converts to null rather than passing through, and converting back throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.Business.ViewModels;

namespace SolnoLor.Business.Droid.Converters
{
    public class ServiceImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is FormHintType type)
            {
                switch (type)
                {
                    case FormHintType.Gibdd:
                        return 2130837924;
                    case FormHintType.MoscowSmartHouse:
                        return 2130837898;
                    default:
                        return 2130837923;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
