/*
 * Turns an item count into a view state: by default the view shows only when the count is zero,
 * and any non-null parameter inverts this.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Android.Views;

namespace SolnoLor.Business.Droid.Converters
{
    public class ListItemCountToVisibilitityConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 treats null as 0, so a null count counts as empty; values that
            // cannot convert throw.
            var isEmpty = System.Convert.ToInt32(value) == 0;
            if (parameter != null)
            {
                return !isEmpty ? ViewStates.Visible : ViewStates.Gone;
            }

            return isEmpty ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
