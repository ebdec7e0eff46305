/*
 * Maps empty values (null, "", "0.00", a zero int, or an IEnumerable<object> with no items) to
 * Gone and anything else to Visible; the parameter "invert", in any casing, swaps the two.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Views;

namespace SolnoLor.Business.Droid.Converters
{
	public class NullToVisibilityConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A parameter that is not a string makes the cast throw; a null parameter means no
			// inversion.
			var param = ((string) parameter)?.ToLower();

			if (value == null)
			{
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;
			}

			if (value is string && string.IsNullOrEmpty(value as string))
			{
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;
			}

			// Collections of value types, such as List<int>, are not IEnumerable<object> because
			// variance covers only reference types, so they never count as empty here.
			if (value is IEnumerable<object> && !((value as IEnumerable<object>)).Any())
			{
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;
			}

			if (value is int && ((int)value) == 0)
			{
				return param == "invert" ? ViewStates.Visible : ViewStates.Gone;
			}

            if (value is int? && ((int?)value) == 0)
            {
                return param == "invert" ? ViewStates.Visible : ViewStates.Gone;
            }

            if (value is string && ((string)value).Equals("0.00"))
            {
                return param == "invert" ? ViewStates.Visible : ViewStates.Gone;
            }

            return param == "invert" ? ViewStates.Gone : ViewStates.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
