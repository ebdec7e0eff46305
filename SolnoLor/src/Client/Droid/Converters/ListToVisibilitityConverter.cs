using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    /// <summary>
    /// Only IList values count; any other collection type or null is treated as having nothing to
    /// show.
    /// </summary>
    public class ListToVisibilitityConverter : IMvxValueConverter
    {
        #region Methods

        /// <summary>
        /// Convert a list of items to visibility.
        /// Visible - if it is a list and count > 0
        /// Gone - otherwise
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IList list))
            {
                return ViewStates.Gone;
            }

            return list.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
