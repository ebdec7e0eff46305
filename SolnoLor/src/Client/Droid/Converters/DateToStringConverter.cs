using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    /// <summary>
    /// Shows a document's date as "dd.MM.yyyy"; no date shows nothing.
    /// </summary>
    public class DateToStringConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("dd.MM.yyyy") : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
