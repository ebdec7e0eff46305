/*
 * Maps a feed status to a drawable resource id for an MvvmCross binding. Conversion runs one way
 * only, because ConvertBack throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Orders;

namespace SolnoLor.Client.Droid.Converters
{
    public class AppointmentStatusToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                // Only FeedStatus values are mapped. The discard pattern tests the type, and the
                // inner switch casts the value again.
                case FeedStatus _:
                    switch ((FeedStatus)value)
                    {
                        case FeedStatus.Created:
                            return Resource.Drawable.ic_list_status_aget;
                        case FeedStatus.Sent:
                            return Resource.Drawable.ic_list_status_ajfh;
                        case FeedStatus.Ready:
                            return Resource.Drawable.ic_list_status_ajcj;
                        case FeedStatus.Completed:
                        // Completed and Delivered share one image.
                        case FeedStatus.Delivered:
                            return Resource.Drawable.ic_list_status_ajfj;
                        case FeedStatus.Received:
                            return Resource.Drawable.ic_list_status_ajfg;
                        // Any other FeedStatus member gets a separate fallback image instead of
                        // passing through.
                        default:
                            return Resource.Drawable.ic_list_status_aeml;
                    }
            }

            // Values of any other type, including null, go back to the binding unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
