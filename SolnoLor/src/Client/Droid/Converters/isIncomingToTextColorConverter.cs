/*
 * Colours message text from an incoming flag: true gives RGB 214,215,217 and false gives RGB
 * 0,101,177. Null or non-bool values throw on the cast.
 */
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Color;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class IsIncomingToTextColorConverter : MvxColorValueConverter
    {
        protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
        {
            return (bool) value ? new MvxColor(214, 215, 217) : new MvxColor(0, 101, 177);
        }
    }
}
