/*
 * Picks a shield icon for a personal contact's status: an error, sent or success variant.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Client.Droid.Converters
{
    public class PersonalContactValidToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed as ContactStatus, so null or a value of another type throws.
            switch ((ContactStatus)value)
            {
                case ContactStatus.Denied:
                    return Resource.Drawable.ic_shield_error;
                case ContactStatus.Sent:
                    return Resource.Drawable.ic_shield_sent;
                // AvailableToSend and Verified share the success shield.
                case ContactStatus.AvailableToSend:
                case ContactStatus.Verified:
                    return Resource.Drawable.ic_shield_success;
                default:
                    // Other statuses return the enum value itself instead of an image id.
                    return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
