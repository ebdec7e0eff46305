/*
 * Maps a PaymentCommonStatus to an Android drawable resource id for binding: Error shows a cancel
 * image, DONE and INPROGRESS show a check mark, and New or any other status shows a loading image.
 */
using SolnoLor.Entities.Payment;
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Business.Droid.Converters
{
	public class FeedStatusPaymentToImageConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is PaymentCommonStatus)
			{
				int imageResource;

				switch ((PaymentCommonStatus)value)
				{
					case PaymentCommonStatus.Error:
						imageResource = Resource.Drawable.payment_cancel;
						break;
					case PaymentCommonStatus.New:
						imageResource = Resource.Drawable.loading;
						break;
					case PaymentCommonStatus.DONE:
					case PaymentCommonStatus.INPROGRESS:
						imageResource = Resource.Drawable.ic_check;
						break;

					default:
						imageResource = Resource.Drawable.loading;
						break;
				}

                return imageResource;
            }

			// Values that are not a PaymentCommonStatus, including null, are returned unchanged
			// instead of as a resource id.
			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
