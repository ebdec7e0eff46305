/*
 * Picks the illustration drawable for the not-available screen from
 * ServiceNotAvailableViewModel.ImageType, for one-way MvvmCross bindings. Convert matches three
 * image kinds, and ConvertBack throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.Business.ViewModels.Catalog;

namespace SolnoLor.Business.Droid.Converters
{
    /// <summary>
    /// Maps the not-available screen's image kind to its illustration drawable.
    /// </summary>
    public class NotAvailableImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            if (value is ServiceNotAvailableViewModel.ImageType)
            {
                // Any ImageType outside the three cases leaves the switch and falls to the null
                // return below.
                switch ((ServiceNotAvailableViewModel.ImageType)value)
                {
                    case ServiceNotAvailableViewModel.ImageType.Mail:
                        return Resource.Drawable.not_available_mail;
                    case ServiceNotAvailableViewModel.ImageType.Triangle:
                        return Resource.Drawable.not_available_error;
                    case ServiceNotAvailableViewModel.ImageType.Payments:
                        return Resource.Drawable.not_available_payment;
                }
            }
            // Values that are not an ImageType, and null, also end here, so unlike the banner
            // converter nothing passes through unchanged.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
