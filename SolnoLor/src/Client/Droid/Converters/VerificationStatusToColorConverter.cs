/*
 * Maps verification statuses to an Android color. Failed, rejected, unverified and in-process
 * states give red, and the two customer and certificate-account unverified states give orange. Any
 * other status or value passes through unchanged.
 */
using System;
using System.Globalization;
using Android.Support.V4.Content;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities;

namespace SolnoLor.Client.Droid.Converters
{
    public class VerificationStatusToColorConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The type check keeps null and values of other types out of the cast.
            if (value is VerificationStatus)
            {
                VerificationStatus status = (VerificationStatus)value;

                switch (status)
                {
                    case VerificationStatus.InProcess:
                    case VerificationStatus.NotSuccessfullValnozo:
                    case VerificationStatus.NotSuccessfullTemp:
                    case VerificationStatus.Rejected:
                    case VerificationStatus.NotVerified:
                        // The color is read from app resources through the application context, so
                        // it follows the resource definition rather than a fixed RGB value.
                        return new Android.Graphics.Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.red));
                    case VerificationStatus.NotVerifiedInCustomer:
                    case VerificationStatus.NotVerifiedCertificateAccount:
                        return new Android.Graphics.Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.orange));
                }
            }

            // Statuses without a case, and values that are not VerificationStatus, are returned
            // unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
