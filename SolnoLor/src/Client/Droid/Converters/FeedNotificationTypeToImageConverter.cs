/*
 * Returns the medical history icon for the four transfer notification types and null for every
 * other type.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.Feed;

namespace SolnoLor.Client.Droid.Converters
{
    public class FeedNotificationTypeToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed as FeedNotificationType, so null or a value of another type
            // throws.
            switch ((FeedNotificationType)value)
            {
                case FeedNotificationType.WebTransfer:
                case FeedNotificationType.PromedTranfer:
                case FeedNotificationType.PortalTransfer:
                case FeedNotificationType.MedicalTransfer:
                    return Resource.Drawable.ic_history_medical;
            }

            // Null leaves the image empty for all other notification types.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
