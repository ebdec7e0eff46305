/*
 * Picks a text color from a boolean: true gives (214, 215, 217) and false gives (0, 101, 177);
 * converting back throws.
 */
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Color;
using System;
using System.Globalization;

namespace SolnoLor.Business.Droid.Converters
{
	public class IsIncomingToTextColorConverter : MvxColorValueConverter
	{
		protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
		{
            // Unboxing throws on null or on a value that is not a bool.
            if ((bool)value)
				return new MvxColor(214, 215, 217);
            else
				return new MvxColor(0, 101, 177);
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
