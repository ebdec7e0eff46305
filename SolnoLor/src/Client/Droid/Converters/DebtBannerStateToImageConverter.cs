/*
 * Maps a debts banner state to the drawable shown on that banner. None yields null, so no image is
 * bound; every other state yields a resource id. The value is unboxed directly, so a null value
 * throws NullReferenceException and a value of another type throws InvalidCastException.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Client.Droid.Converters
{
    public class DebtBannerStateToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((DebtsBannerState)value)
            {
                // None returns null rather than an id, which leaves the image target empty.
                case DebtsBannerState.None:
                    return null;

                // Payment planning and the start of formation share the default image.
                case DebtsBannerState.PaymentPlanning:
                case DebtsBannerState.FormationBeginning:
                    return Resource.Drawable.ic_icon_gis_default;

                case DebtsBannerState.UploadingDebts:
                    return Resource.Drawable.ic_icon_gis_uploading;

                case DebtsBannerState.NoDebts:
                    return Resource.Drawable.ic_icon_gis_success;

                // The three waiting states share the pending image.
                case DebtsBannerState.InProgress:
                case DebtsBannerState.InQueue:
                case DebtsBannerState.DocumentLoaded:
                    return Resource.Drawable.ic_icon_gis_pending;

                case DebtsBannerState.ReadyToPay:
                    return Resource.Drawable.ic_icon_gis_ready;
                case DebtsBannerState.LoadingDebts:
                    // LoadingDebts reuses the orange banner icon rather than one of the
                    // ic_icon_gis images.
                    return Resource.Drawable.ic_ico_typebaner_orange;
                case DebtsBannerState.PaidDebts:
                    return Resource.Drawable.ic_icon_gis_paid;
                // All error-like states use ic_icon_gis_sent, the same image the default branch
                // returns. Any state not listed here therefore also shows this image.
                case DebtsBannerState.Error:
                case DebtsBannerState.ConnectionTryingRepeat:
                case DebtsBannerState.LoadingFailed:
                case DebtsBannerState.FormationError:
                case DebtsBannerState.PaymentError:
                case DebtsBannerState.MaxPaymentExceeded:
                    return Resource.Drawable.ic_icon_gis_sent;

                default:
                    return Resource.Drawable.ic_icon_gis_sent;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
