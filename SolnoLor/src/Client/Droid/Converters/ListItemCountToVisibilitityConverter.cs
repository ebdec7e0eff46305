using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    /// <summary>
    /// The default shows an empty-state view when there are no items; any non-null parameter flips
    /// this so list content shows instead.
    /// </summary>
    public class ListItemCountToVisibilitityConverter : IMvxValueConverter
    {
        #region Methods

        /// <summary>
        /// Convert a number of items to visibility.
        /// Visible - if number of items is 0
        /// Gone - otherwise
        /// Any parameter inverts the result.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 treats null as 0, so null counts as empty; a non-numeric string
            // throws.
            var isEmpty = System.Convert.ToInt32(value) == 0;
       
            // Only the presence of a parameter matters, not its value, so even "false" inverts the
            // result.
            if (parameter != null)
            {
                return isEmpty ? ViewStates.Gone : ViewStates.Visible;
            }

            return isEmpty ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
