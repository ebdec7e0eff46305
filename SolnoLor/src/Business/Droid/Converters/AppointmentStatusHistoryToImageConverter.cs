/*
 * Binding converter that picks a drawable resource id for an EqueueHistory entry. Only the last
 * entry gets a status-specific image, chosen from three groups of statuses. Earlier entries, and a
 * last entry whose status is in none of the groups, get one shared default. Values that are not
 * EqueueHistory pass through unchanged, and converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Business.Droid.Converters
{
    public class AppointmentStatusHistoryToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is EqueueHistory appointment)
            {
                if (appointment.IsLast)
                {
                    switch (appointment.EventStatus)
                    {
                        case EventStatus.Cancelled:
                        case EventStatus.NotVisited:
                        case EventStatus.Missed:
                        case EventStatus.Expired:
                            return 2130838024;
                        case EventStatus.Active:
                        case EventStatus.Waiting:
                        case EventStatus.InQueue:
                        case EventStatus.AtWork:
                        case EventStatus.Reserved:
                        case EventStatus.InService:
                            return 2130838018;
                        case EventStatus.Declined:
                        case EventStatus.TempDeclined:
                        case EventStatus.Finished:
                            return 2130838020;
                    }
                }

                // Reached for every non-last entry and for last entries whose status falls outside
                // the three groups above.
                return 2130837807;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
