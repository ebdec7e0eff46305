/*
 * Pairs a TimeZoneInfo with a public IsChecked flag.
 */
using System;
using Android.Text.Format;

namespace SolnoLor.Business.Droid.Dialogs
{
    public class TimeZoneInfoEx
    {
        public Boolean IsChecked;

        public TimeZoneInfo TimeZoneInfo { get; set; }
    }
}
