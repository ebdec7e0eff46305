/*
 * Formats a date as a time for today, as yesterday or tomorrow text for adjacent days, and as day
 * and month digits otherwise.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common;

namespace SolnoLor.Client.Droid.Converters
{
    public class SmartDateToStringConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime date)
            {
                // Day-of-month numbers are compared only for dates within two days of now. For
                // example, with now on the 15th at 10:00 and a date on the 14th at 22:00, the gap
                // is 0.5 days and the date plus one day falls on the 15th, so the result is the
                // yesterday text.
                if (Math.Abs((date - DateTime.Now).TotalDays) < 2)
                {
                    if (DateTime.Now.Day == date.Day)
                    {
                        return date.ToString("HH:mm");
                    }
                    if (DateTime.Now.Day == date.AddDays(1).Day)
                    {
                        return StringResources.Yesterday;
                    }
                    if (DateTime.Now.Day == date.AddDays(-1).Day)
                    {
                        return StringResources.Tomorrow;
                    }
                }
                return date.ToString("dd MM");
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
