/*
 * Turns a SocialType value bound through MvvmCross into the integer drawable resource id of that
 * network's inactive logo, and works in one direction only.
 */
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    /// <summary>
    /// Gives the inactive logo for each social type; other values, including unlisted types, pass
    /// through.
    /// </summary>
    public class SocialStatusToDrawableConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The type test comes before the cast, so null and values of other types skip the
            // switch and never throw.
            if (value is SocialType)
            {
                switch ((SocialType)value)
                {
                    case SocialType.Vkontakte:
                        return Resource.Drawable.vk_inactive;

                    case SocialType.Odniklassniki:
                        return Resource.Drawable.odnoklassniki_inactive;

                    case SocialType.Viber:
                        return Resource.Drawable.viber_inactive;

                    // Unlisted enum values break out to the final return, which hands back the
                    // boxed enum itself rather than an icon id.
                    default:
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// Converting an icon back is not supported, so a two-way binding that writes back throws
        /// here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
