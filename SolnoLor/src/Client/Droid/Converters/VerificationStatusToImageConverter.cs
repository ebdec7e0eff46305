/*
 * Maps a verification status to a drawable id. Verified gets the paid icon, Sent and Received get
 * the black receipt icon, and the remaining named statuses get an integer literal.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using SolnoLor.Entities;

namespace SolnoLor.Client.Droid.Converters
{
    public class VerificationStatusToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is VerificationStatus)
            {
                // There is no default branch. A value outside the named cases falls out of the
                // switch and is returned unchanged, just like non-VerificationStatus input.
                switch ((VerificationStatus)value)
                {
                    case VerificationStatus.Verified:
                        return Resource.Drawable.paid;

                    case VerificationStatus.Sent:
                    case VerificationStatus.Received:
                        return Resource.Drawable.receipt_black;

                    case VerificationStatus.None:
                    case VerificationStatus.Confirmed:
                    case VerificationStatus.Rejected:
                    case VerificationStatus.Cancelled:
                        return 2130837983;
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
