/*
 * Wraps the platform TimePickerDialog in a fragment that opens a 24-hour picker at the hour and
 * minute given to the constructor. When the user sets a time, CallBack copies it into Time and
 * raises TimeChanged.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Text.Format;
using App = MvvmCross.Droid.Support.V4.MvxDialogFragment;

namespace SolnoLor.Business.Droid.Dialogs
{
    public class MyTimePickerDialog : App
    {
        /// <summary>
        /// Holds the constructor's values until the user sets a time, then the picked values.
        /// Listeners read it when TimeChanged fires.
        /// </summary>
        public Time Time { get; private set; }
        public event EventHandler TimeChanged;

        private readonly int _hour;
        private readonly int _minute;
        private TimePickerDialog _timePickerDialog;

        public MyTimePickerDialog(int hour, int minute)
        {
            Time = new Time();
            Time.Hour = hour;
            Time.Minute = minute;

            _hour = hour;
            _minute = minute;
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The final true selects the 24-hour view.
            _timePickerDialog = new TimePickerDialog(Activity, CallBack, _hour, _minute, true);
            return _timePickerDialog;
        }

        /// <summary>
        /// Committing with state loss allowed lets the picker be shown after the host has saved its
        /// state.
        /// </summary>
        public override void Show(Android.Support.V4.App.FragmentManager manager, string tag)
        {
            var ft = manager.BeginTransaction();
            ft.Add(this, tag);
            ft.CommitAllowingStateLoss();
        }

        private void CallBack(object sender, TimePickerDialog.TimeSetEventArgs timeSetEventArgs)
        {
            Time.Hour = timeSetEventArgs.HourOfDay;
            Time.Minute = timeSetEventArgs.Minute;

            if (TimeChanged != null)
            {
                TimeChanged(this, EventArgs.Empty);
            }
        }
    }
}
