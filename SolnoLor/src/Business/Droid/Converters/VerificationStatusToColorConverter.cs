/*
 * Turns a VerificationStatus into an Android Color read from the app's colour resources. Unpassed,
 * Wait, Expired and NotVerified share one colour, and Verified and Passed share another. The
 * colour is resolved on each call through ContextCompat against the application context. Statuses
 * in neither group, and values of other types, pass through unchanged. Converting back throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities;

namespace SolnoLor.Business.Droid.Converters
{
    public class VerificationStatusToColorConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is VerificationStatus status)
            {
                switch (status)
                {
                    case VerificationStatus.Unpassed:
                    case VerificationStatus.Wait:
                    case VerificationStatus.Expired:
                    case VerificationStatus.NotVerified:
                        // ContextCompat.GetColor returns a packed ARGB int, and the Color
                        // constructor unpacks it into a Color struct.
                        return new Android.Graphics.Color(
                            Android.Support.V4.Content.ContextCompat.GetColor(
                                Android.App.Application.Context, 2131493045));
                    case VerificationStatus.Verified:
                    case VerificationStatus.Passed:
                        return new Android.Graphics.Color(
                            Android.Support.V4.Content.ContextCompat.GetColor(
                                Android.App.Application.Context, 2131492963));
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
