/*
 * Hands calendar work to the device's calendar app through intents. Adding opens an insert screen.
 * Updating first looks up the old event's row id by title and exact start time, then opens an edit
 * screen for that row. Every time value goes through DateTimeToMillisec, so the lookup and the
 * intents use the same millisecond value. Deleting and finding touch no calendar data. A failed
 * lookup is reported through OnError rather than an exception.
 */
namespace SolnoLor.Business.Droid.Plugins
{
	using System;
	using System.Threading.Tasks;
	using Android.App;
	using Android.Content;
	using Android.Database;
	using Android.Net;
	using Android.OS;
	using Android.Provider;
	using global::SolnoLor.Common;
	using global::SolnoLor.Common.CustomPlugins;
	using Java.Util;

	public class CalendarPlugin : ICalendarPlugin
	{
		public event EventHandler<string> OnError;

		/// <summary>
		/// Reads the DateTime's wall-clock fields into a Java calendar in the device's default time
		/// zone. Java months start at zero, so March (3) is set as 2. Milliseconds are zeroed so
		/// that equal inputs give equal values, which the exact dtstart match in FindEventId relies
		/// on.
		/// </summary>
		private long DateTimeToMillisec(DateTime dt)
		{
			var cal = Java.Util.Calendar.Instance;
			cal.Set(dt.Year, dt.Month > 0 ? dt.Month - 1 : dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
			cal.Set(CalendarField.Millisecond, 0);
			return cal.TimeInMillis;
		}

		public Task<bool> AddEvent(CalendarEvent calendarEvent)
		{
			var startTime = DateTimeToMillisec(calendarEvent.Date);
			long endingMS = 0;
			// With a one-hour Duration the end is start + 3,600,000 ms. With no Duration, endingMS
			// stays 0 and the event is sent as all-day instead.
			if (calendarEvent.Duration != null)
			{
				endingMS = startTime + (long)calendarEvent.Duration.Value.TotalMilliseconds;
			}

			Intent intent = new Intent(Android.Content.Intent.ActionInsert);
			intent.PutExtra("beginTime", startTime);
			intent.SetData(Android.Provider.CalendarContract.Events.ContentUri);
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

			Activity activity = AppCondition.Instance.CurrentActivity;
			activity.StartActivity(intent);

			// Returns true once the editor is launched; the result says nothing about whether the
			// user saved the event.
			return Task.FromResult(true);
		}

		public Task<bool> DeleteEvent(CalendarEvent calendarEvent)
		{
			return Task.FromResult(true);
		}

		public Task<bool> UpdateEvent(CalendarEvent oldEvent, CalendarEvent newEvent)
		{
			var eventId = FindEventId(oldEvent);
			if (eventId < 0)
			{
				OnError?.Invoke(this, "Event not found");
				return Task.FromResult(false);
			}
			var uri = ContentUris.WithAppendedId(CalendarContract.Events.ContentUri, eventId);

			var startTime = DateTimeToMillisec(newEvent.Date);
			long endingMS = 0;
			if (newEvent.Duration != null)
			{
				endingMS = startTime + (long)newEvent.Duration.Value.TotalMilliseconds;
			}

			Intent intent = new Intent(Intent.ActionEdit);
			intent.SetData(uri);
			intent.PutExtra("beginTime", startTime);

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

			Activity activity = AppCondition.Instance.CurrentActivity;
			activity.StartActivity(intent);

			return Task.FromResult(true);
		}

		public Task<CalendarEvent> FindEvent(CalendarEvent calendarEvent)
		{
			return Task.Run<CalendarEvent>(() =>
			{
				return calendarEvent;
			});
		}

		/// <summary>
		/// Returns the id column, which is first in the projection, from the first event whose
		/// title and start millis match exactly. Returns -1 when the query gives no cursor or no
		/// rows, and closes the cursor on both row paths.
		/// </summary>
		private int FindEventId(CalendarEvent targetEvent)
		{
			var startTime = DateTimeToMillisec(targetEvent.Date);

			String selection = "((title = ?) AND (dtstart = ?))";
			String[] selectionArgs = new String[] { targetEvent.Title, startTime.ToString() };

			// submit the query and get a Cursor object back. 
			var mUri = Android.Provider.CalendarContract.Events.ContentUri;
			String[] projection = new String[] { Android.Provider.CalendarContract.Events.InterfaceConsts.Id, Android.Provider.CalendarContract.Events.InterfaceConsts.Title, Android.Provider.CalendarContract.Events.InterfaceConsts.Dtstart, Android.Provider.CalendarContract.Events.InterfaceConsts.Dtend, Android.Provider.CalendarContract.Events.InterfaceConsts.Description };
			var cur = AppCondition.Instance.CurrentActivity.ContentResolver.Query(mUri, projection, selection, selectionArgs, null);

			if (cur == null)
			{
				return -1;
			}

			if (!cur.MoveToFirst())
			{
				cur.Close();
				return -1;
			}

			// fetching event id
			int event_id = cur.GetInt(0);
			cur.Close();
			return event_id;
		}
	}
}
