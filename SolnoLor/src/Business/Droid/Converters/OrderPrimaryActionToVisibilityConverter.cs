/*
 * Binding converter that shows a view only when the OrderPrimaryAction's name equals the converter
 * parameter's string. The string comparison is ordinal and case-sensitive. Without a parameter, or
 * for other value types, the value passes through unchanged; converting back throws.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Business.Droid.Converters
{
    public class OrderPrimaryActionToVisibilityConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OrderPrimaryAction action && parameter != null)
                return action.ToString().Equals(parameter.ToString()) ? ViewStates.Visible : ViewStates.Gone;
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
