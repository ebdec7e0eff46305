/*
 * Wraps the platform TimePickerDialog in an MvvmCross dialog fragment that opens at a given hour
 * and minute. When the user picks a time, the dialog writes it into Time and raises TimeChanged.
 * Show adds the fragment with a state-loss-tolerant commit.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text.Format;
using Android.Widget;
using MvvmCross.Droid.Support.V4;

namespace SolnoLor.Client.Droid.Dialogs
{
	public class MyTimePickerDialog : MvxDialogFragment
	{
		private readonly int _hour;
		private readonly int _minute;

		public MyTimePickerDialog(int hour, int minute)
		{
			// Time tracks the latest pick, while _hour and _minute keep the starting values. A
			// recreated dialog therefore opens at the original time, not the last pick.
			Time = new Time{Hour = hour, Minute = minute};
			_hour = hour;
			_minute = minute;
		}

		public event EventHandler TimeChanged;

		public Time Time { get; private set; }

		TimePickerDialog _timePickerDialog;
		public override Dialog OnCreateDialog(Bundle savedState)
		{
			// The dialog uses the hosting activity as its context. The last
			// argument selects 24-hour format.
			_timePickerDialog = new TimePickerDialog(Activity, CallBack, _hour, _minute, true);
			return _timePickerDialog;
		}

		public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
		{
			Android.Support.V4.App.FragmentTransaction transaction = manager.BeginTransaction();
			transaction.Add(this, tag);
			// Allowing state loss lets Show run after the activity saved its state without
			// throwing, though the add may be lost on restore.
			transaction.CommitAllowingStateLoss();
		}

		private void CallBack(object sender, TimePickerDialog.TimeSetEventArgs timeSetEventArgs)
		{
			// Time is updated in place before the event fires, so handlers read the new value from
			// Time; the event arguments carry nothing.
			Time.Hour = timeSetEventArgs.HourOfDay;
			Time.Minute = timeSetEventArgs.Minute;
			if (TimeChanged != null)
			{
				TimeChanged(this, EventArgs.Empty);
			}
		}
	}
}
