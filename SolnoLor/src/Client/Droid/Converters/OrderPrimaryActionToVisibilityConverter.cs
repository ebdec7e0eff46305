/*
 * Shows a view only when the bound primary order action matches the binding parameter.
 */
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Orders;
using System;
using System.Globalization;
using Android.Views;

namespace SolnoLor.Client.Droid.Converters
{
    public class OrderPrimaryActionToVisibilityConverter : IMvxValueConverter
    {
        #region IMvxValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OrderPrimaryAction primaryAction)
            {
                // With a parameter, the action's enum name is compared case-sensitively to
                // parameter.ToString(): equal gives Visible, otherwise Gone. Without a parameter,
                // the enum itself is returned.
                return (parameter != null) ? primaryAction.ToString().Equals(parameter.ToString()) ? ViewStates.Visible : ViewStates.Gone : value;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
