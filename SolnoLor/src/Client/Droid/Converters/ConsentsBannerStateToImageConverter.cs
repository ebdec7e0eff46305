/*
 * Picks a checkbox drawable for a ConsentsState: off when the banner is closed, on when a child or
 * parent has opened it, and the time checkbox for every other state.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    public class ConsentsBannerStateToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast assumes a ConsentsState; a null value or one of another type
            // throws here.
            var state = (ConsentsState)value;
            switch (state)
            {
                case ConsentsState.ClosedBanner:
                    return Resource.Drawable.checkbox_off;

                case ConsentsState.ChildOpenedBanner:
                case ConsentsState.ParentOpenedBanner:
                    return Resource.Drawable.checkbox_on;
            }

            // Every state not matched above falls through to the time checkbox.
            return Resource.Drawable.checkbox_time;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
