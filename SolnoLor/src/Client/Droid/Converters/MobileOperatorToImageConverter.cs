/*
 * Maps an operator name string to that operator's logo drawable, or returns null when no logo
 * applies. ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    public  class MobileOperatorToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Matching against the four names is exact and case-sensitive. Null falls to the
            // default and yields null, while a non-string value throws InvalidCastException on the
            // cast.
            switch ((string)value)
            {
	           case "Билайн":
		            return Resource.Drawable.logo_beeline;
	           case "МТС":
		            return Resource.Drawable.logo_mts;
	           case "Мегафон":
		            return Resource.Drawable.logo_megafone;
	           case "TELE2":
		            return Resource.Drawable.logo_tele2;
                default: return null;
            }
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
