/*
 * Adds and edits events in the device calendar by opening the system calendar screens with
 * ACTION_INSERT or ACTION_EDIT intents. Event times are turned into epoch milliseconds by
 * DateTimeToMillisec. To edit an event, FindEventId first locates it by exact title and start time
 * through the Events content provider. OnError is raised when that lookup finds nothing. The
 * returned tasks report true once the calendar screen has been launched, not whether the user
 * saved anything.
 */
using System;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using SolnoLor.Common.CustomPlugins;
using System.Threading.Tasks;

namespace SolnoLor.Client.Droid.Plugins
{
    public class CalendarPlugin : ICalendarPlugin
    {
        /// <summary>
        /// Uses Java's Calendar in the default time zone, where months are zero-based. For example,
        /// a date of 5 March 10:30:15 is set as month 2, and its milliseconds are zeroed, so the
        /// result always lands on a whole second and matches dtstart values stored at that
        /// precision.
        /// </summary>
        private long DateTimeToMillisec(DateTime dt)
        {
            var cal = Java.Util.Calendar.Instance;
            cal.Set(dt.Year, dt.Month > 0 ? dt.Month - 1 : dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
            cal.Set(Java.Util.CalendarField.Millisecond, 0);
            return cal.TimeInMillis;
        }

        /// <summary>
        /// Raised only by UpdateEvent, with the text "Event not found".
        /// </summary>
        public event EventHandler<string> OnError;

        /// <summary>
        /// Duration is optional. With a one-hour duration, endTime = beginTime + 3,600,000. With no
        /// duration, endingMS stays 0 and the event is sent as all-day instead.
        /// </summary>
        public Task<bool> AddEvent(CalendarEvent calendarEvent)
        {
            var startTime = DateTimeToMillisec(calendarEvent.Date);
            var endingMS = (long)0;
            if (calendarEvent.Duration.HasValue)
            {
                endingMS = startTime + (long)calendarEvent.Duration.Value.TotalMilliseconds;
            }

            var intent = new Intent(Intent.ActionInsert);
            intent.PutExtra("beginTime", startTime);
            intent.SetData(CalendarContract.Events.ContentUri);
            if (endingMS > 0)
            {
                intent.PutExtra("endTime", endingMS);
            }
            else
            {
                intent.PutExtra("allDay", true);
            }
            intent.PutExtra("title", calendarEvent.Title);
            intent.PutExtra("description", calendarEvent.Description);

            // Starting the insert screen needs the foreground activity, so this has to run while
            // an activity is current.
            var activity = AppCondition.Instance.CurrentActivity;
            activity.StartActivity(intent);
            return Task.Run(() =>
            {
                return true;
            });
        }

        public Task<bool> DeleteEvent(CalendarEvent calendarEvent)
        {
            return Task.Run(() =>
            {
                return true;
            });
        }

        /// <summary>
        /// Locates oldEvent by its title and start time. If it is missing, reports an error and
        /// returns false without opening anything. Otherwise opens the edit screen for that row,
        /// filled with newEvent's values.
        /// </summary>
        public Task<bool> UpdateEvent(CalendarEvent oldEvent, CalendarEvent newEvent)
        {
            var eventId = FindEventId(oldEvent);
            if (eventId < 0)
            {
                OnError?.Invoke(this, "Event not found");
                return Task.FromResult(false);
            }
            // The edit intent targets the specific row by appending its _id to the Events URI.
            var uri = ContentUris.WithAppendedId(CalendarContract.Events.ContentUri, eventId);
            var startTime = DateTimeToMillisec(newEvent.Date);
            var endingMS = (long)0;
            if (newEvent.Duration.HasValue)
            {
                endingMS = startTime + (long)newEvent.Duration.Value.TotalMilliseconds;
            }

            // The edit intent carries the begin time from newEvent.Date and the end time derived
            // from it.
            Intent intent = new Intent(Intent.ActionEdit);
            intent.PutExtra("beginTime", startTime);
            intent.SetData(uri);
            // The same rule as in AddEvent applies here: a positive end time sets endTime, and
            // otherwise the event is marked all-day.
            if (endingMS > 0)
            {
                intent.PutExtra("endTime", endingMS);
            }
            else
            {
                intent.PutExtra("allDay", true);
            }
            intent.PutExtra("title", newEvent.Title);
            intent.PutExtra("description", newEvent.Description);

            var activity = AppCondition.Instance.CurrentActivity;
            activity.StartActivity(intent);
            return Task.Run(() =>
            {
                return true;
            });
        }

        public Task<CalendarEvent> FindEvent(CalendarEvent calendarEvent)
        {
            return Task.Run(() =>
            {
                return calendarEvent;
            });
        }

        /// <summary>
        /// Returns the _id of the first event whose title and dtstart equal the target's, or -1
        /// when no row matches. A duplicate title at the same start time resolves to whichever row
        /// the provider returns first.
        /// </summary>
        private int FindEventId(CalendarEvent targetEvent)
        {
            var startTime = DateTimeToMillisec(targetEvent.Date);
            // Parameterised selection, so the title is passed as an argument and not spliced into
            // the SQL text.
            string selection = "((title = ?) AND (dtstart = ?))";
            string[] selectionArgs = new string[] {
                    targetEvent.Title,
                    startTime.ToString(),
                };
            var eventUri = CalendarContract.Events.ContentUri;

            var eventCursor = AppCondition.Instance.CurrentActivity.ContentResolver.Query(eventUri, new[] { "_id", "title", "dtstart", "dtend", "description" }, selection, selectionArgs, null);
            // Column 0 is _id because it comes first in the projection.
            int id = eventCursor.MoveToFirst() ? eventCursor.GetInt(0) : -1;
            eventCursor.Close();
            return id;
        }
    }
}
