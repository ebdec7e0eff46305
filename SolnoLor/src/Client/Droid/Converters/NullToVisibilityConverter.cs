/*
 * Hides a view for "empty" values and shows it otherwise, and an "invert" parameter swaps the two
 * outcomes. ConvertBack returns its input unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
	public class NullToVisibilityConverter : IMvxValueConverter
	{
		#region Methods

		/// <summary>
		/// Convert a value to visibility.
		/// Gone - if the value is null, empty, zero or "0.00"
		/// Visible - otherwise
		/// The "invert" parameter reverses the result.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
          
            // The parameter must be a string or null, because any other type throws
            // InvalidCastException on this cast. Lowercasing lets "Invert" and "INVERT" work too.
            var param = ((string)parameter)?.ToLower();

            if (value == null)
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;

            if (value is string && string.IsNullOrEmpty((string)value))
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;

            // Only collections of reference-type elements match IEnumerable<object>. An empty
            // List<int> is therefore not treated as empty here and ends up Visible.
            if (value is IEnumerable<object> && !((IEnumerable<object>)value).Any())
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;

            if (value is int && (int)value == 0)
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;

            if (value is int? && ((int?)value == 0))
                return param == "invert" ? ViewStates.Visible : ViewStates.Gone;

            // Only the exact text "0.00" counts as zero, so "0" or "0,00" stay Visible.
            if (value is string && ((string)value).Equals("0.00"))
                return param == "invert" ? ViewStates.Visible : ViewStates.Gone;
            return param == "invert" ? ViewStates.Gone : ViewStates.Visible;

        }

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}

		#endregion
	}
}
