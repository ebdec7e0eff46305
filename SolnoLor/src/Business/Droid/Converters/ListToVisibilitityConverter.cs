/*
 * Shows a view only when the bound value is an IList with at least one item; null, an empty list,
 * or any value that does not implement IList, such as a plain IEnumerable, gives Gone.
 */
using System;
using System.Collections;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Android.Views;

namespace SolnoLor.Business.Droid.Converters
{
    public class ListToVisibilitityConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var collection = value as IList;

            if (collection == null)
                return ViewStates.Gone;

            return collection.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
