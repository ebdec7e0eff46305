/*
 * Maps a payment status to an Android drawable id for feed items in a data binding. Anything that
 * is not a PaymentCommonStatus is handed back unchanged, and ConvertBack is unsupported.
 */
using Android.Util;
using MvvmCross.Platform.Converters;
using SolnoLor.Entities.Payment;
using System;
using System.Globalization;

namespace SolnoLor.Client.Droid.Converters
{
    public class FeedStatusPaymentToImageConverter : IMvxValueConverter
    {
        #region IMvxValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PaymentCommonStatus)
            {
                switch ((PaymentCommonStatus)value)
                {
                    case PaymentCommonStatus.DONE:
                        return 2130838213;
                    case PaymentCommonStatus.Waiting:
                        return 2130838155;
                    case PaymentCommonStatus.ABORTED:
                    case PaymentCommonStatus.Error:
                        // ABORTED and Error share one named icon. DONE, Waiting and any other
                        // status return integer literals, and the default uses the same literal as
                        // Waiting.
                        return Resource.Drawable.Missed_29px;
                    default:
                        return 2130838155;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
