/*
 * Maps a mobile operator name to its drawable resource id by exact, case-sensitive string match;
 * any other name, including null, yields null, and converting back throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Business.Droid.Converters
{
	public class MobileOperatorToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws InvalidCastException for a non-null value that is not a string.
            switch ((string)value)
            {
                case "Билайн":
					return Resource.Drawable.services_beeline;
                case "МТС":
					return Resource.Drawable.services_mts;
                case "Мегафон":
					return Resource.Drawable.services_megafon;
                case "TELE2":
					return Resource.Drawable.services_tele2;
                default:
                    return null;
                    
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
