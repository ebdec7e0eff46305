/*
 * Turns a NotificationType bound through MvvmCross into the integer drawable id of a transport's
 * inactive logo; the VK, OK and Viber cases return the same three ids as the social-type
 * converter.
 */
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Pushes;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    /// <summary>
    /// Same inactive-logo mapping as for social types, keyed by notification transport.
    /// </summary>
    public class TransportCodeToSocialDrawableConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Testing the type first keeps the unboxing cast below from throwing on null or on
            // values of other types.
            if (value is NotificationType)
            {
                switch ((NotificationType)value)
                {
                    case NotificationType.VK:
                        return Resource.Drawable.vk_inactive;

                    case NotificationType.OK:
                        return Resource.Drawable.odnoklassniki_inactive;

                    case NotificationType.Viber:
                        return Resource.Drawable.viber_inactive;

                    default:
                        break;
                }
            }

            // Other transports, such as unlisted enum values, pass through unchanged.
            return value;
        }

        /// <summary>
        /// Only one-way binding is supported, so writing back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
