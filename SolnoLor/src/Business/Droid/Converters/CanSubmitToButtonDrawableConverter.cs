/*
 * Maps a boolean to a color for binding: false gives (242, 247, 247) and true gives (0, 101, 177).
 */
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;
using System;
using System.Globalization;

namespace SolnoLor.Business.Droid.Converters
{
	public class CanSubmitToButtonDrawableConverter : MvxColorValueConverter
	{
		protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
		{
			// The unboxing cast throws on null or on any value that is not a bool.
			if ((bool)value == false)
				return new MvxColor(242, 247, 247);
			else
				return new MvxColor(0, 101, 177);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return base.ConvertBack(value, targetType, parameter, culture);
		}
	}
}
