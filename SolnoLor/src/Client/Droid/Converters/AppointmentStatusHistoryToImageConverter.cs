/*
 * Maps an EqueueHistory entry to a drawable resource id for a calendar marker in MvvmCross
 * bindings. Entries that are not the last one get the rectangle drawable, and the last entry gets
 * an image chosen by its EventStatus. Values of any other type pass through unchanged, and
 * ConvertBack throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Client.Droid.Converters
{
    public class AppointmentStatusHistoryToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is EqueueHistory history)
            {
                if (!history.IsLast)
                    // Прямоугольник (синий)
                    return Resource.Drawable.calendar_not_fact_rect;

                // The default is the rectangle drawable, so a last entry whose status is not
                // listed in the switch looks the same as a non-last entry.
                var r = Resource.Drawable.calendar_not_fact_rect;
                switch (history.EventStatus)
                {
                    // Опоздал, Неявка (красный)
                    case EventStatus.Missed:
                    case EventStatus.NoShow:
                    case EventStatus.NotRelevant:
                        r = Resource.Drawable.calendar_not_done;
                        break;
                    // Отменена, Отменён оператором, Отменений пользователем (серый)
                    case EventStatus.Canceled:
                    case EventStatus.CanceledByUser:
                    case EventStatus.RemovedByRecordingCompliton:
                    case EventStatus.NotConfirmed:
                    case EventStatus.HasErrorsNotConfirmed:
                    case EventStatus.Error:
                        r = Resource.Drawable.calendar_not_fact_done;
                        break;
                    // Premature, technical error and incomplete statuses all share the failed
                    // drawable.
                    case EventStatus.Premature:
                    case EventStatus.TechError:
                    case EventStatus.NotComplete:
                        r = Resource.Drawable.calendar_not_fact_failed;
                        break;
                    // Выполнена (зеленый)
                    case EventStatus.Executed:
                        r = Resource.Drawable.calendar_not_fact_passed;
                        break;
                }

                return r;
            }

            // Returning the input unchanged means a null or foreign value reaches the view as is,
            // not as a resource id.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
