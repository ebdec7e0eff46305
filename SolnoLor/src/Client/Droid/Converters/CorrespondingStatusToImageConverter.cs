/*
 * Maps a SplashType to one of three debt status drawables: empty for None, bad for No, and the
 * plain status image for every other value. Input that is not a SplashType, including null, also
 * gets the empty image.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Converters
{
    public class CorrespondingStatusToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SplashType splashType)
            {
                switch (splashType)
                {
                    case SplashType.None:
                        return Resource.Drawable.debtInCorrespondingStatusEmpty;

                    case SplashType.No:
                        return Resource.Drawable.debtInCorrespondingStatusBad;

                    // The default branch covers every SplashType besides None and No, so new enum
                    // members get the plain status image.
                    default:
                        return Resource.Drawable.debtInCorrespondingStatus;
                }
            }

            // The fallback matches the None case, so a missing value looks the same as an explicit
            // None.
            return Resource.Drawable.debtInCorrespondingStatusEmpty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
