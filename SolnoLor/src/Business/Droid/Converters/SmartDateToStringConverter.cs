/*
 * Formats a DateTime for display: within two days of now it gives "HH:mm", Yesterday or Tomorrow
 * by day number, and otherwise "dd MM"; non-dates pass through.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common;

namespace SolnoLor.Business.Droid.Converters
{
	public class SmartDateToStringConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
	        if (value is DateTime)
	        {
		        var date = value is DateTime dateTime ? dateTime : default(DateTime);
				if (Math.Abs((date - DateTime.Now).TotalDays) < 2)
		        {
			        if (DateTime.Now.Day == date.Day)
			        {
				        return date.ToString("HH:mm");
					}
			        // Only day numbers are compared: 23:00 on the 4th, seen at 08:00 on the 5th,
			        // is 9 hours away and its next day is the 5th, so it reads Yesterday.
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
            throw new NotImplementedException();
        }
    }
}
